/*
 * Holds the dialog texts and, when initGoogleLogin runs, passes them to
 * AndroidConnectingGoogle.Create, which shows the native popup; the two-argument constructor
 * labels the buttons Yes and No.
 */
using UnityEngine;

public class NativeConnectingGoogle {
	
	private string title;
	private string message;
	private string tryButton;
	private string noButton;
	public string urlString;
	public NativeConnectingGoogle(string title, string message) {
		this.title = title;
		this.message = message;
		tryButton = "Yes";
		noButton = "No";
	}
	public NativeConnectingGoogle(string title, string message, string yesButtonText, string noButtonText) {
		this.title = title;
		this.message = message;
		this.tryButton = yesButtonText;
		this.noButton = noButtonText;
	}
	public void initGoogleLogin() {
		AndroidConnectingGoogle.Create(title, message, tryButton, noButton);
	}
}
