/*
 * Shows a native yes-or-no dialog through AndroidNative.showCrackApp on a GameObject made by
 * Create. OnCrackAppPopUpCallBack then raises the static event with the choice, quits the
 * application on index 0 and destroys the object.
 */
using UnityEngine;

public class AndroidCrackApp : MonoBehaviour {
	
	
	
	public string title;
	public string message;
	public string yes;
	public string no;
	
	public delegate void OnCrackAppPopupComplete(MessageState state);
	
	public static event OnCrackAppPopupComplete onCrackAppPopupComplete;
	
	private void RaiseOnCrackAppPopupComplete(MessageState state) {	
		if (onCrackAppPopupComplete != null) {
			onCrackAppPopupComplete(state);
		}
	}
	
	
	public static AndroidCrackApp Create(string title, string message) {
		return Create(title, message, "Yes", "No");
	}
	
	public static AndroidCrackApp Create(string title, string message, string yes, string no) {
		AndroidCrackApp dialog = new GameObject("AndroidCrackAppPopup").AddComponent<AndroidCrackApp>();
		dialog.title = title;
		dialog.message = message;
		dialog.yes = yes;
		dialog.no = no;
		dialog.init();
		return dialog;
	}
	
	public void init() {
		AndroidNative.showCrackApp(title, message, yes, no);
	}
	
	//--------------------------------------
	//  EVENTS
	//--------------------------------------
	public void OnCrackAppPopUpCallBack (string buttonIndex) {
		// 0 means yes and 1 means no; any other value only destroys the object, and a non-numeric
		// string throws.
		int index = System.Convert.ToInt16(buttonIndex);
		switch(index) {
		case 0:
			// The event is raised before Application.Quit, so subscribers still run.
			RaiseOnCrackAppPopupComplete(MessageState.YES);
			Application.Quit ();
			break;
		case 1:
			RaiseOnCrackAppPopupComplete(MessageState.NO);
			break;
		}
		Destroy(gameObject); 
	}
}
