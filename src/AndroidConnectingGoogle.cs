/*
 * Wraps a native two-button dialog about connecting to Google. Create builds a GameObject carrying
 * this component, stores the texts and shows the dialog. OnConnectingGoogleCallBack then handles
 * the pressed button, raises the static event and destroys the object.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

public class AndroidConnectingGoogle : MonoBehaviour {
	
	public string title;
	public string message;
	public string tryAgain;
	public string no;
	public string urlString;
	
	public delegate void OnConnectingGoogleComplete(MessageState state);
	
	public static event OnConnectingGoogleComplete onConnectingGoogleComplete;
	
	private void RaiseConnectingGoogleComplete(MessageState state) {	
		if (onConnectingGoogleComplete != null) {
			onConnectingGoogleComplete(state);
		}
	}	
	/// <summary>
	/// Labels the buttons Yes and No.
	/// </summary>
	public static AndroidConnectingGoogle Create(string title, string message) {
		return Create(title, message, "Yes", "No");
	}	
	public static AndroidConnectingGoogle Create(string title, string message, string tryAgain, string no) {
		AndroidConnectingGoogle dialog = new GameObject("AndroidConnectingGooglePopup").AddComponent<AndroidConnectingGoogle>();
		dialog.title = title;
		dialog.message = message;
		dialog.tryAgain = tryAgain;
		dialog.no = no;
		dialog.init();
		return dialog;
	}
	public void init() {
		AndroidNative.showConnectingGoogle(title, message, tryAgain, no);
	}
	
	
	
	
	public void OnConnectingGoogleCallBack (string buttonIndex) {
		// A non-numeric string throws here before the object is destroyed. Indexes other than 0
		// and 1 raise no event but still destroy it.
		int index = System.Convert.ToInt16(buttonIndex);
		switch(index) {
		case 0:
			//I Want to Try Again Button
			RaiseConnectingGoogleComplete(MessageState.TRYAGAIN);
			// Subscribers are notified before sign-in is started again.
			SignToGoogle.SharedInstance.GoogleSingInButton ();
			break;
		case 1:
			//I Don't Want to Connect to Google Button
			RaiseConnectingGoogleComplete (MessageState.CLOSED); 
			// Declining stores DonotSave as 1 and, only in the LoadingFirst scene, goes on to load
			// without internet.
			ObscuredPrefs.SetInt ("DonotSave", 1);
			if (SceneManager.GetActiveScene ().name == "LoadingFirst") {
				LoadFirstLevel.instance.LoadLevelNoInternet ();
			}
			break;
		}
		Destroy(gameObject); 
	}
}
