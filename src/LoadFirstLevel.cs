/*
 * Shows each sponsor texture full screen with a fade in, a hold and a fade out, then opens a
 * loading panel and loads the next scene asynchronously while filling a bar. OnGUI drives fadeIn,
 * ShowImage and fadeOut. When fadeIn reaches full alpha it starts WaitTime, which sets
 * shouldFadeOut; when fadeOut nears zero it starts NextSponsor, which either advances
 * currentSponsor or sets reachEnd. Once reachEnd is set, or there are no sponsors, Update runs its
 * load step a single time, guarded by requestedLevel, and either shows the sign-in prompt or calls
 * lunch directly. lunch starts loadLevelLoading, which updates the bar and text and calls
 * GameDataManager.Instance.Load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;
using GameDataManagment;

public class LoadFirstLevel : MonoBehaviour
{
	/// <summary>
	/// Only the first instance to wake sets this; later instances leave it pointing at the first.
	/// </summary>
	public static LoadFirstLevel instance;

	public AsyncOperation ao;

	public GameObject loadingPanel;

	public GameObject loadingBarObj;

	public GameObject askGooglePlayLogin;

	public Slider loadingBar;
	
	public Text loadingText;

	public Texture2D[] 	Sponsors;	

	public  float		StayTime = 2f;

	public  string		FirstLunchLevel = string.Empty;

	public	string		LevelAfterSponsors = "MainMenu";
	
	Vector2		pivotPoint;
	Vector2		scale = new Vector2(1, 1);
	
	float		imageAlpha;

	bool		reachEnd;		
	bool		shouldFadeIn = true;
	bool		shouldFadeOut;
	bool		requestedLevel;
	/// <summary>
	/// When true, loadLevelLoading needs a connection and a signed-in user before it loads game
	/// data; when false it checks only AccountInfo.connectToPlayfab.
	/// </summary>
	bool		LogingLunche;

	int			currentSponsor;

	public bool farsi;

	bool playFabStartLogin;


	void Awake()
	{
        if (instance == null) {

			instance = this;
			
		}

		if (farsi) {
			
			LocalizeBase.SetCurrentLanguage ("Farsi");
			
		} else {
			
			LocalizeBase.SetCurrentLanguage ("English");
		}
    }
	void Start(){

		LogingLunche = false;

	}

    private void Update()
    {
		// NextSponsor sets reachEnd after the last sponsor, and this block sets it too, so OnGUI
		// stops drawing once loading starts.
		if (Sponsors.Length == 0 || reachEnd == true) {
			
			// Load level
			if (requestedLevel == false) {

				loadingBarObj.SetActive(true);
				loadingPanel.SetActive(true);

				shouldFadeOut = true;
				requestedLevel = true;
				reachEnd = true;
				
				// The stored ActiveSignInGoogle value picks the path: 0 shows the prompt and waits
				// for Yes or No, 1 loads with the sign-in checks, and 2 loads without them; any
				// other value starts no load.
				if (ObscuredPrefs.GetInt("ActiveSignInGoogle") == 0) {

					askGooglePlayLogin.SetActive(true);
					
				}

				else if (ObscuredPrefs.GetInt("ActiveSignInGoogle") == 1)                                    
				{
					LogingLunche = true;
					lunch ();
				}

				else if (ObscuredPrefs.GetInt("ActiveSignInGoogle") == 2)                                    
				{
					LogingLunche = false;
					lunch ();
				}
                
				Debug.Log("up");

			}

		}

    }
    
	public void Yes(){

		LogingLunche = true;
		
		lunch ();

		askGooglePlayLogin.SetActive (false);
        
        // Only Yes records this preference; No stores nothing.
        ObscuredPrefs.SetInt("FireBaseGoogle", 1);

    }

	public void No(){
        
		LogingLunche = false; 
		
		lunch ();

		askGooglePlayLogin.SetActive (false);

	}


	IEnumerator WaitTime()
	{
		yield return new WaitForSeconds(StayTime);
		shouldFadeOut = true;
	}
	
	void fadeIn()
	{
		if (shouldFadeIn == false) return;
		
		// Each call moves alpha a fixed fraction of the remaining gap, so the fade slows near 1;
		// at 60 fps the fraction is about 0.0108. OnGUI can run more than once per frame, and
		// every call advances the fade.
		imageAlpha = Mathf.Lerp(imageAlpha, 1, Time.deltaTime * 0.65f);
		
		if (imageAlpha > 0.99){
			
			shouldFadeIn = false;
			StartCoroutine(WaitTime());
		}
	}

	
	void fadeOut()
	{
		if (shouldFadeOut == false) return;
		
		imageAlpha = Mathf.Lerp(imageAlpha, 0, Time.deltaTime * 1.5f);
		
		// The cutoff is 0.02 because Lerp toward 0 only approaches 0 and never lands on it.
		if (imageAlpha <= 0.02){
			
			shouldFadeOut = false;
			StartCoroutine(NextSponsor());
		}
	}
	
	IEnumerator NextSponsor()
	{
		yield return new WaitForSeconds(0.2f);
		// With three sponsors, index 2 is the last one: 2 + 1 < 3 is false, so reachEnd ends the
		// sequence.
		if (currentSponsor + 1 < Sponsors.Length ) {
			//start fade in 
			shouldFadeIn = true;
			currentSponsor++;
		}
		else 
		{
			reachEnd = true;
		}
	}

	void ShowImage() {
        
		GUI.depth = 0;
		
		// Only alpha changes, and GUI.color stays set for any later GUI drawing in this call.
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, imageAlpha);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),Sponsors[currentSponsor], ScaleMode.StretchToFill, true);

    }

	void OnGUI()
	{         
		if ((Sponsors.Length > 0) && !reachEnd) {

			fadeIn();
			
			ShowImage();
			
			fadeOut();
		}
	}

	public void lunch(){
		
		StartCoroutine (loadLevelLoading ());

	}
	
	IEnumerator loadLevelLoading()
	{
		yield return new WaitForSeconds (2f);

		// A stored FirstLunche of 0 picks FirstLunchLevel; any other value picks
		// LevelAfterSponsors.
		if (ObscuredPrefs.GetInt ("FirstLunche") == 0) {
			ao = SceneManager.LoadSceneAsync (FirstLunchLevel);
			ObscuredPrefs.SetInt ("FirstLunche", 0);
		} else {
			ao = SceneManager.LoadSceneAsync (LevelAfterSponsors);
		}

		// With activation held back, Unity stops progress at 0.9 and isDone stays false, so the
		// loop keeps yielding each frame and the 0.9 branch below does the work.
		ao.allowSceneActivation = false;
        
        while (!ao.isDone) {
			loadingBar.value = ao.progress;
			if (ao.progress == 0.9f) {
				if (LogingLunche == true) {
					
					if (TimeManager.sharedInstance.NoInternetConnection () == false) {
						
						if (SignToGoogle.SharedInstance.userSignedIn == true) {
                            
							if (ObscuredPrefs.GetString ("locale") == "Farsi") {
								loadingText.text = ". . . ﺭﻭﺮﺳ ﻪﺑ ﻝﺎﺼﺗﺍ";  
							} else {
								loadingText.text = "Connecting To Server . . ."; 
							}

							if (AccountInfo.connectToPlayfab == true) {
                                
								if (ObscuredPrefs.GetString ("locale") == "Farsi") {
									loadingText.text = "ﺪﺷ ﻞﻣﺎﮐ ﯼﺭﺍﺬﮔﺭﺎﺑ";
								} else {
									loadingText.text = "Loading Completed";
								}

								loadingBar.value = 1f;

								GameDataManagment.GameDataManager.Instance.Load ();
                                
							} else {
								
								if (ObscuredPrefs.GetString ("locale") == "Farsi") {
									loadingText.text = "ﺪﺷ ﻞﻣﺎﮐ ﯼﺭﺍﺬﮔﺭﺎﺑ";
								} else {
									loadingText.text = "Loading Completed"; 
								}

								loadingBar.value = 1f;

								GameDataManagment.GameDataManager.Instance.Load ();
							}
                            
						} else {
							LoadLevelNoInternet ();
						}
						
					} else {
						LoadLevelNoInternet ();
					}

				} else {
					
					if (AccountInfo.connectToPlayfab == true) {
						
						if (ObscuredPrefs.GetString ("locale") == "Farsi") {
							loadingText.text = "ﺪﺷ ﻞﻣﺎﮐ ﯼﺭﺍﺬﮔﺭﺎﺑ";
						} else {
							loadingText.text = "Loading Completed";	
						}

						loadingBar.value = 1f; 

						GameDataManagment.GameDataManager.Instance.Load ();
						
					} else {
						LoadLevelNoInternet ();
					} 
				}
			}
			yield return null;
		}
	}

	#region LoadLevelFunction
	
	/// <summary>
	/// Sets the DonotSave preference to 1, fills the bar and loads game data; it is called whenever
	/// a required connection check fails.
	/// </summary>
	public void LoadLevelNoInternet(){
		
		ObscuredPrefs.SetInt ("DonotSave", 1);

		loadingBar.value = 1f;

        GameDataManagment.GameDataManager.Instance.Load();

    }

	#endregion

}
