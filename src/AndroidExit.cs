/*
 * Follows the same native popup pattern through AndroidNative.showExit: Create makes and shows the
 * dialog, and OnExitPopUpCallBack raises onExitPopupComplete. It quits on index 0, and on index 1
 * in the MainMenu 1 scene it calls DestroyInterisial. The popup object is destroyed in both cases.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidExit : MonoBehaviour {
	
	
	
	public string title;
	public string message;
	public string yes;
	public string no;
	
	public delegate void OnExitPopupComplete(MessageState state);
	
	public static event OnExitPopupComplete onExitPopupComplete;
	
	private void RaiseOnExitPopupComplete(MessageState state) {	
		if (onExitPopupComplete != null) {
			onExitPopupComplete(state);
			}
		}
	
	
	/// <summary>
	/// Labels the buttons Yes and No.
	/// </summary>
	public static AndroidExit Create(string title, string message) {
		return Create(title, message, "Yes", "No");
	}
	
	public static AndroidExit Create(string title, string message, string yes, string no) {
		AndroidExit dialog = new GameObject("AndroidExitPopup").AddComponent<AndroidExit>();
		dialog.title = title;
		dialog.message = message;
		dialog.yes = yes;
		dialog.no = no;
		dialog.init();
		return dialog;
	}
	
	public void init() {
		AndroidNative.showExit(title, message, yes, no);
	}
	
	//--------------------------------------
	//  EVENTS
	//--------------------------------------
	public void OnExitPopUpCallBack (string buttonIndex) {
		int index = System.Convert.ToInt16(buttonIndex);
		switch(index) {
		case 0:
			RaiseOnExitPopupComplete(MessageState.YES);
			Application.Quit();
			break;
		case 1:
			RaiseOnExitPopupComplete(MessageState.NO);
			// Only in the scene named MainMenu 1 does choosing no also reach
			// InterstitialAdsFunction.instance.
			if (SceneManager.GetActiveScene ().name == "MainMenu 1") {
				InterstitialAdsFunction.instance.DestroyInterisial ();
			}
			break;
		}
		Destroy(gameObject); 
	}
}
