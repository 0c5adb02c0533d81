/*
 * Keeps the player's progress in one Google Play Games saved game and decides at launch whether to
 * sign in to Google, from a choice stored in ObscuredPrefs under ActiveSignInGoogle (1 means use
 * Google, 2 means skip it). Awake activates the platform for choice 1, so that Start can
 * authenticate; for choice 2, Start goes straight to the PlayFab login through AccountInfo. After
 * a successful sign-in, OpenSave opens the file and SaveGameOpened takes one of two paths. It
 * either commits a pipe-separated snapshot of many ObscuredPrefs values built by GetSaveString, or
 * reads the file back through SavedRead and LoadSaveString into the same keys. The save and load
 * paths reload GameDataManager and start the PlayFab login and Firebase, guarded by
 * connectToPlayFabSetting and AccountInfo.connectToPlayfab.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using System.Text;

/// <summary>
/// Singleton MonoBehaviour; its Google sign-in result decides whether progress is uploaded to or
/// downloaded from the saved game before the rest of the game data is loaded.
/// </summary>
public class SignToGoogle : MonoBehaviour {

	/// <summary>
	/// Holds the first instance that ran Awake; other code reaches the component through
	/// SharedInstance.
	/// </summary>
	private static SignToGoogle sharedInstance = null;
    public string userNamePlayFab;
    public string playFabID;
    /// <summary>
    /// Set by every Authenticate callback in this class, true on success and false on failure.
    /// </summary>
    public bool userSignedIn = false;
    /// <summary>
    /// Written only by SaveUpdate, true when the last commit returned Success; loadedFromGoogle is
    /// cleared there at the same time.
    /// </summary>
    public bool savedToGoogle = false;
    public bool loadedFromGoogle = false;
    /// <summary>
    /// Marks that this object has already started the PlayFab login and Firebase SDK, so the save,
    /// load and empty-file paths don't start them a second time.
    /// </summary>
    bool connectToPlayFabSetting = false;
    /// <summary>
    /// Chooses the direction of the first sync after sign-in: true commits local data to the cloud,
    /// false reads the cloud copy; Start sets it from the ActiveSignInGoogle2 flag.
    /// </summary>
    bool savingBool = false;

    public static SignToGoogle SharedInstance
    {
        get
        {
            return sharedInstance;
        }
        set
        {
            sharedInstance = value;
        }
    }
	// Use this for initialization
	void Awake () 
	{

        // The first instance wins; a later instance leaves the static reference unchanged but
        // still runs the rest of Awake and Start.
        if (sharedInstance == null)
		{
			sharedInstance = this;
		}

        // Activation must happen here, before Start calls OnConnectionResponse, because
        // Authenticate goes through PlayGamesPlatform.Instance. With choice 2 or no choice stored
        // (ObscuredPrefs reads 0), the platform stays inactive.
        if (ObscuredPrefs.GetInt("ActiveSignInGoogle") == 1)
        {
            // Saved games must be enabled in the configuration, or the SavedGame calls in OpenSave
            // and SaveGameOpened can't be used.
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
            PlayGamesPlatform.InitializeInstance(config);
            // recommended for debugging:
            PlayGamesPlatform.DebugLogEnabled = true;
            // Activate the Google Play Games platform
            PlayGamesPlatform.Activate();
            Debug.Log("GooooGLeeee ACTIVE");
        }
   

    }
    ////////////////////////////////////////////////

    /// <summary>
    /// FONCTIONS DE YES AND NO
    /// </summary>

    public void StartYesSighnInGoogle()
    {
        // Stores the choice so that later launches take the Google path in Awake and Start without
        // asking again.
        ObscuredPrefs.SetInt("ActiveSignInGoogle", 1);
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // recommended for debugging:
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        // savingBool is false here unless Start set it, so a fresh sign-in normally reads the
        // cloud copy into local prefs.
        OnConnectionResponse();
        Debug.Log("GooooGLeeee ACTIVE");
    }

    public void StartNoSignInGoogle()
    {
        // Choice 2 makes Start skip Google on later launches; the PlayFab login and Firebase start
        // at once, and the flag stops the save and load paths from starting them again.
        ObscuredPrefs.SetInt("ActiveSignInGoogle", 2);
        AccountInfo.Instance.LoginButton();
        FireBaseAnalyticsFun.instance.StartFireBaseSDK();
        connectToPlayFabSetting = true;
    }
    
    ////////////////////////////////////////////////
    
    void Start()
    {
        // The order of Unity calls matters: Awake has already activated the platform for this
        // choice, so authenticating here is valid.
        if (ObscuredPrefs.GetInt("ActiveSignInGoogle") == 1)
        {
            // A one-shot request: when ActiveSignInGoogle2 is 1, this launch uploads local data
            // instead of downloading it. The flag is reset to 0 right away, so the next launch
            // reads again.
            if (ObscuredPrefs.GetInt("ActiveSignInGoogle2") == 1)
            {
                savingBool = true;
                ObscuredPrefs.SetInt("ActiveSignInGoogle2", 0);
                OnConnectionResponse();
                Debug.Log("ActiveSignInGoogle _________________________________________________*************3333333333333");
            }
            else
            {
                savingBool = false;
                OnConnectionResponse();
                Debug.Log("ActiveSignInGoogle _________________________________________________*************1111111111111"); 
            }
        }
        else if (ObscuredPrefs.GetInt("ActiveSignInGoogle") == 2)
        {
            Debug.Log("ActiveSignInGoogle _________________________________________________*************2222222222222");

			// With choice 2 and no PlayFab connection yet, local game data is loaded and the
			// PlayFab login starts. No Google sync runs.
			if (!AccountInfo.connectToPlayfab)
			{
	            GameDataManagment.GameDataManager.Instance.Load();
	            AccountInfo.Instance.LoginButton();
	            FireBaseAnalyticsFun.instance.StartFireBaseSDK();
	            connectToPlayFabSetting = true;
	        }

        }
    }
    
    /// <summary>
    /// Authenticates and, on success, opens the saved game in the direction savingBool gives. On
    /// failure it shows the Google login popup and falls back to PlayFab, but only when the
    /// internet is reachable and PlayFab isn't already connected.
    /// </summary>
    void OnConnectionResponse()
    {
        PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => {
            if (success)
            {
                // The cloud read or write is started before userSignedIn is set, but both finish
                // in later callbacks, so the flag is set long before any data arrives.
                OpenSave(savingBool);
                userSignedIn = true;
                Debug.Log("============================================== SIGINIG GOOGLE PLAY SERVICE =========================================");
            }
            else
            {
                userSignedIn = false;
                PopupView.instance.GoogleLoginPopUp();
                
                // This fallback checks only AccountInfo.connectToPlayfab, not
                // connectToPlayFabSetting.
                if(!TimeManager.sharedInstance.NoInternetConnection() && !AccountInfo.connectToPlayfab)
                {
                    AccountInfo.Instance.LoginButton();
                    FireBaseAnalyticsFun.instance.StartFireBaseSDK();
                }


                Debug.Log("=========================================== DONT SIGINIG GOOGLE PLAY SERVICE =========================================");
            }
        });
    }

    /// <summary>
    /// Same flow as OnConnectionResponse, but called from the settings menu. Success stores choice
    /// 1 and always uploads local data. Failure also turns the settings menu's online button off
    /// and shows an error message.
    /// </summary>
    void OnConnectionResponseSetting()
    {
        PlayGamesPlatform.Instance.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                ObscuredPrefs.SetInt("ActiveSignInGoogle", 1);
                OpenSave(true);
                userSignedIn = true;
                Debug.Log("============================================== SIGINIG GOOGLE PLAY SERVICE =========================================");
            }
            else
            {
                userSignedIn = false;
                PopupView.instance.GoogleLoginPopUp();
                // Needs a SettingMenu to be present in the loaded scene; FindObjectOfType gives
                // null otherwise and the next line would throw.
                SettingMenu settingMenu = (SettingMenu)FindObjectOfType(typeof(SettingMenu));
                settingMenu.OffOnlineButton();

                if (!TimeManager.sharedInstance.NoInternetConnection() && !AccountInfo.connectToPlayfab)
                {
                    AccountInfo.Instance.LoginButton();
                    FireBaseAnalyticsFun.instance.StartFireBaseSDK();

                }

                // The message text depends on the stored locale. Only the exact value "Farsi"
                // selects the localized string; every other value gets the English one.
                if (ObscuredPrefs.GetString("locale") == "Farsi")
                {
                    LoadingManagerProgress.instance.PopUpMassageFun("ﻞﮔﻮﮔ ﺖﻧﺎﮐﺍ ﺎﺑ ﺩﻭﺭﻭ ﺭﺩ ﻞﮑﺸﻣ");
                }
                else
                {
                    LoadingManagerProgress.instance.PopUpMassageFun("Problem To Logging with the Google Play Account");
                }



                Debug.Log("=========================================== DONT SIGINIG GOOGLE PLAY SERVICE =========================================");
            }
        });
    }



    /// <summary>
    /// Activates the platform on demand and signs in with the current savingBool direction; the
    /// stored choice isn't changed here.
    /// </summary>
    public void GoogleSingInButton()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // recommended for debugging:
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        OnConnectionResponse();
    }

    public void GoogleSingInButtonSetting()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // recommended for debugging:
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        Debug.Log("GooooGLeeee ACTIVE");
        // Invoke finds the method by its name as a string, so renaming OnConnectionResponseSetting
        // would silently stop the call. Authentication starts four seconds after activation.
        Invoke("OnConnectionResponseSetting", 4);
    }
    
    /// <summary>
    /// Uses the already active platform without configuring it first, so it relies on an earlier
    /// activation in Awake or one of the button methods.
    /// </summary>
    public void SignInGoogle()
    {
        PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => {
            if (success)
            {
                // Always reads the cloud copy. The PlayFab login then comes from LoadSaveString,
                // or from SavedRead when the file is empty.
                OpenSave(false);
                userSignedIn = true;

                // Firebase is started here on success and may be started again by the load path,
                // which doesn't check this call.
                FireBaseAnalyticsFun.instance.StartFireBaseSDK();

                Debug.Log("================================================== SIGNIG GOOGLE PLAY SERVICE =========================================");
            }
            else
            {
                userSignedIn = false;
                PopupView.instance.GoogleLoginPopUp();
                Debug.Log("============================================ DONT SIGINIG GOOGLE PLAY SERVICE =========================================");

                if (!TimeManager.sharedInstance.NoInternetConnection() && !AccountInfo.connectToPlayfab)
                {
                    AccountInfo.Instance.LoginButton();
                    FireBaseAnalyticsFun.instance.StartFireBaseSDK();
                }
            }
        });
    }

    /// <summary>
    /// Builds the upload text from 101 fields joined by '|', with index 0 first and USERNAME last
    /// at index 100 with no trailing separator. The field order must match the indices
    /// LoadSaveString reads; adding or moving a field means changing both methods.
    /// </summary>
    string GetSaveString()
    {
        string saveString = string.Empty;
        // Indices 0 to 4 are score, currencies, XP and level; for example TotalScore 1200 and Gold
        // 50 make the string begin "1200|50|".
        saveString += (ObscuredPrefs.GetInt("TotalScore").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Gold").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Coin").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalXpPoint").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("LevelPlayer").ToString() + "|");

        // Indices 5 to 17 come from one key per aircraft name, in this order.
        saveString += (ObscuredPrefs.GetInt("HARRIAR").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("MIG29").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("F4").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("A7").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("J37").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("MIG31").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("T50PAK").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("FA18").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("F22").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("FA18").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("F22").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("F35").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("A117").ToString() + "|");

        // Indices 18 to 40 are the weapon and equipment keys, ending with SecondWeaponBouth at 40.
        saveString += (ObscuredPrefs.GetInt("AIM6Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("LAU65Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("AGM12Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("AGM45Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("LAU21Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("AIM25Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("CBU71Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("AGM33Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("AUB7Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("CBU11Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("GBU16Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("AIM2000Active").ToString() + "|");

        saveString += (ObscuredPrefs.GetInt("TANK33Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("CB44Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TANK330Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("VULCAN6Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("GSU500Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("VULCAN31Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("LASERGUNActive").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("HEAVYRAINActive").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("SUPPORTEDTEAMActive").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("AC113Active").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("SecondWeaponBouth").ToString() + "|");

        // Indices 41 to 62 are registration, purchase, kill counters, waves and high scores, with
        // MQ1 at 62.
        saveString += (ObscuredPrefs.GetInt("Registered").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("FirstBuyPurcheas").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalEnemyDeath").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalEnemyF16Death").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalEnemyF18Death").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalEnemyJ37Death").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalEnemyMig29Death").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalEnemyMig31Death").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalEnemyMisLunDeath").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalEnemyMisTanDeath").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalPlayerDeath").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalAirEnemyDeath").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalGroundEnemyDeath").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("WaveComplete1").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("WaveComplete2").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("WaveComplete3").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("WaveComplete4").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("WaveComplete5").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("HIGHSCORELVL1").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("HIGHSCORELVL2").ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("TotalEnemyPACDeath").ToString() + "|");

        saveString += (ObscuredPrefs.GetInt("MQ1").ToString() + "|");

        // Indices 63 to 98 are 36 numeric slots, all read from the same key with default 0. They
        // keep the field count fixed at 101.
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        saveString += (ObscuredPrefs.GetInt("Ezafe",0).ToString() + "|");
        // Index 99 is a string field; "hhh" is written when the key has never been set.
        saveString += (ObscuredPrefs.GetString("EzafeEsme", "hhh") + "|");

        // Index 100 is the user name. Nothing is escaped, so a '|' inside it would split into
        // extra fields on load.
        saveString += (ObscuredPrefs.GetString("USERNAME"));


        Debug.Log("==================================== SAVING DATA FROM GOOGLE PLAY SERVICE =========================================");

        // When savingBool is true, building the string also reloads game data and may start the
        // PlayFab login. The upload path gets its load step here, before the commit, and not after
        // a read as the download path does.
        if (savingBool)
        {
            GameDataManagment.GameDataManager.Instance.Load();

            if (!AccountInfo.connectToPlayfab && !connectToPlayFabSetting)
            {
                AccountInfo.Instance.LoginButton();
                FireBaseAnalyticsFun.instance.StartFireBaseSDK();
                connectToPlayFabSetting = true;
            }
        }

        return saveString;
    }
    
    /// <summary>
    /// Reverses GetSaveString by splitting on '|' and writing each index back to its key. The
    /// int.Parse calls run in order, so a non-numeric field, or fewer than 101 fields, throws part
    /// way through. When that happens, the keys before the bad field are already written, and the
    /// GameDataManager reload and PlayFab login below are skipped.
    /// </summary>
    void LoadSaveString(string save)
    {
        string[] loadString = save.Split('|');
        Debug.Log("----------------------- LOAD FILE -------------------" + save);
        // Example: the text "1200|50|..." makes loadString[0] "1200", so TotalScore becomes 1200.
        ObscuredPrefs.SetInt("TotalScore", int.Parse(loadString[0]));
        ObscuredPrefs.SetInt("Gold", int.Parse(loadString[1]));
        ObscuredPrefs.SetInt("Coin", int.Parse(loadString[2]));
        ObscuredPrefs.SetInt("TotalXpPoint", int.Parse(loadString[3]));
        ObscuredPrefs.SetInt("LevelPlayer", int.Parse(loadString[4]));

        ObscuredPrefs.SetInt("HARRIAR", int.Parse(loadString[5]));
        ObscuredPrefs.SetInt("MIG29", int.Parse(loadString[6]));
        ObscuredPrefs.SetInt("F4", int.Parse(loadString[7]));
        ObscuredPrefs.SetInt("A7", int.Parse(loadString[8]));
        ObscuredPrefs.SetInt("J37", int.Parse(loadString[9]));
        ObscuredPrefs.SetInt("MIG31", int.Parse(loadString[10]));
        ObscuredPrefs.SetInt("T50PAK", int.Parse(loadString[11]));
        ObscuredPrefs.SetInt("FA18", int.Parse(loadString[12]));
        ObscuredPrefs.SetInt("F22", int.Parse(loadString[13]));
        ObscuredPrefs.SetInt("FA18", int.Parse(loadString[14]));
        ObscuredPrefs.SetInt("F22", int.Parse(loadString[15]));
        ObscuredPrefs.SetInt("F35", int.Parse(loadString[16]));
        ObscuredPrefs.SetInt("A117", int.Parse(loadString[17]));
        
        ObscuredPrefs.SetInt("AIM6Active", int.Parse(loadString[18]));
        ObscuredPrefs.SetInt("LAU65Active", int.Parse(loadString[19]));
        ObscuredPrefs.SetInt("AGM12Active", int.Parse(loadString[20]));
        ObscuredPrefs.SetInt("AGM45Active", int.Parse(loadString[21]));
        ObscuredPrefs.SetInt("LAU21Active", int.Parse(loadString[22]));
        ObscuredPrefs.SetInt("AIM25Active", int.Parse(loadString[23]));
        ObscuredPrefs.SetInt("CBU71Active", int.Parse(loadString[24]));
        ObscuredPrefs.SetInt("AGM33Active", int.Parse(loadString[25]));
        ObscuredPrefs.SetInt("AUB7Active", int.Parse(loadString[26]));
        ObscuredPrefs.SetInt("CBU11Active", int.Parse(loadString[27]));
        ObscuredPrefs.SetInt("GBU16Active", int.Parse(loadString[28]));
        ObscuredPrefs.SetInt("AIM2000Active", int.Parse(loadString[29]));

        ObscuredPrefs.SetInt("TANK33Active", int.Parse(loadString[30]));
        ObscuredPrefs.SetInt("CB44Active", int.Parse(loadString[31]));
        ObscuredPrefs.SetInt("TANK330Active", int.Parse(loadString[32]));
        ObscuredPrefs.SetInt("VULCAN6Active", int.Parse(loadString[33]));
        ObscuredPrefs.SetInt("GSU500Active", int.Parse(loadString[34]));
        ObscuredPrefs.SetInt("VULCAN31Active", int.Parse(loadString[35]));
        ObscuredPrefs.SetInt("LASERGUNActive", int.Parse(loadString[36]));
        ObscuredPrefs.SetInt("HEAVYRAINActive", int.Parse(loadString[37]));
        ObscuredPrefs.SetInt("SUPPORTEDTEAMActive", int.Parse(loadString[38]));
        ObscuredPrefs.SetInt("AC113Active", int.Parse(loadString[39]));
        ObscuredPrefs.SetInt("SecondWeaponBouth", int.Parse(loadString[40]));

        ObscuredPrefs.SetInt("Registered", int.Parse(loadString[41]));
        ObscuredPrefs.SetInt("FirstBuyPurcheas", int.Parse(loadString[42]));
        ObscuredPrefs.SetInt("TotalEnemyDeath", int.Parse(loadString[43]));
        ObscuredPrefs.SetInt("TotalEnemyF16Death", int.Parse(loadString[44]));
        ObscuredPrefs.SetInt("TotalEnemyF18Death", int.Parse(loadString[45]));
        ObscuredPrefs.SetInt("TotalEnemyJ37Death", int.Parse(loadString[46]));
        ObscuredPrefs.SetInt("TotalEnemyMig29Death", int.Parse(loadString[47]));
        ObscuredPrefs.SetInt("TotalEnemyMig31Death", int.Parse(loadString[48]));
        ObscuredPrefs.SetInt("TotalEnemyMisLunDeath", int.Parse(loadString[49]));
        ObscuredPrefs.SetInt("TotalEnemyMisTanDeath", int.Parse(loadString[50]));
        ObscuredPrefs.SetInt("TotalPlayerDeath", int.Parse(loadString[51]));
        ObscuredPrefs.SetInt("TotalAirEnemyDeath", int.Parse(loadString[52]));
        ObscuredPrefs.SetInt("TotalGroundEnemyDeath", int.Parse(loadString[53]));
        ObscuredPrefs.SetInt("WaveComplete1", int.Parse(loadString[54]));
        ObscuredPrefs.SetInt("WaveComplete2", int.Parse(loadString[55]));
        ObscuredPrefs.SetInt("WaveComplete3", int.Parse(loadString[56]));
        ObscuredPrefs.SetInt("WaveComplete4", int.Parse(loadString[57]));
        ObscuredPrefs.SetInt("WaveComplete5", int.Parse(loadString[58]));
        ObscuredPrefs.SetInt("HIGHSCORELVL1", int.Parse(loadString[59]));
        ObscuredPrefs.SetInt("HIGHSCORELVL2", int.Parse(loadString[60]));
        ObscuredPrefs.SetInt("TotalEnemyPACDeath", int.Parse(loadString[61]));

        ObscuredPrefs.SetInt("MQ1", int.Parse(loadString[62]));

        // These 36 writes all go to the same key, so only index 98 is kept.
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[63]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[64]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[65]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[66]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[67]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[68]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[69]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[70]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[71]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[72]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[73]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[74]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[75]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[76]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[77]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[78]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[79]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[80]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[81]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[82]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[83]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[84]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[85]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[86]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[87]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[88]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[89]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[90]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[91]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[92]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[93]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[94]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[95]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[96]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[97]));
        ObscuredPrefs.SetInt("Ezafe", int.Parse(loadString[98]));
        // Strings are stored as they are; only the integer fields are parsed.
        ObscuredPrefs.SetString("EzafeEsme", loadString[99]);
        ObscuredPrefs.SetString("USERNAME", loadString[100]);


        // Game data is reloaded only after every key has been written, so it picks up the
        // downloaded values.
        GameDataManagment.GameDataManager.Instance.Load();

        // The same once-only PlayFab and Firebase start as in GetSaveString and SavedRead;
        // whichever path runs first sets the flag.
        if (!AccountInfo.connectToPlayfab && !connectToPlayFabSetting)
        {
            AccountInfo.Instance.LoginButton();
            FireBaseAnalyticsFun.instance.StartFireBaseSDK();
            connectToPlayFabSetting = true;
        }
        

        Debug.Log("======================================== LOADING DATA FROM GOOGLE PLAY SERVICE =========================================");
    }
    
    /// <summary>
    /// Reports progress 100, which the Social API treats as fully unlocked. The callback only logs
    /// the result.
    /// </summary>
    public void UnlockAchievement(string achievementIDs)
    {
        Social.ReportProgress(achievementIDs, 100, (bool success) => {
            Debug.Log("Achiviement Unlocked" +success);
        });
    }
    
    public void ReportScore(int score)
    {
        if(Social.localUser.authenticated)
        {
        }
    }

    /// <summary>
    /// Carries the direction from OpenSave to its callback SaveGameOpened. The callback reads the
    /// field when it runs, so the value set by the latest OpenSave call decides the branch.
    /// </summary>
    bool isSaving;
    public void OpenSave(bool saving)
    {
        Debug.Log("Open Save");

        // When no user is authenticated, nothing is opened and no callback runs, so neither data
        // sync nor the reload that follows happens.
        if (Social.localUser.authenticated)
        {
            // The file name, the read-cache-or-network source and the longest-playtime rule for
            // settling conflicting versions are fixed. Every save and load in this class uses the
            // same file.
            isSaving = saving;
            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution("BattleOfTheEagles", DataSource.ReadCacheOrNetwork,ConflictResolutionStrategy.UseLongestPlaytime, SaveGameOpened);
        }
    }

    /// <summary>
    /// Gets the opened file's metadata. When the status isn't Success, it does nothing further.
    /// Otherwise it either commits GetSaveString's bytes or starts a binary read that ends in
    /// SavedRead.
    /// </summary>
    void SaveGameOpened(SavedGameRequestStatus status, ISavedGameMetadata meta)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            if (isSaving)
            {
                // UTF-8 keeps a name in any script (a Farsi name too). SavedRead decodes with
                // UTF-8 as well, so both sides must keep the same encoding.
                byte[] myData = Encoding.UTF8.GetBytes(GetSaveString());
                // Only the description is updated, with the device's local time; the played time
                // and cover image are left unchanged.
                SavedGameMetadataUpdate updatedMetadata = new SavedGameMetadataUpdate.Builder().WithUpdatedDescription("Save at " + DateTime.Now.ToString()).Build();

                ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(meta, updatedMetadata, myData, SaveUpdate);
                Debug.Log("================================Saved Game Opened=============================");
            }
            else
            {
                ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(meta,SavedRead);
                Debug.Log("================================Loaded Game Opened=============================");
            }
        }
    }
    
    /// <summary>
    /// Decodes the file's bytes and loads them. An empty result means the account has no saved data
    /// yet. In that case the local data is uploaded to create the file, and game data is loaded
    /// from local prefs.
    /// </summary>
    void SavedRead(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            string loadTheData = Encoding.UTF8.GetString(data);
            
            // Any non-empty text goes to LoadSaveString, even if it has fewer than 101 fields.
            if (loadTheData != string.Empty)
            {
                LoadSaveString(loadTheData);
            }
            else
            {
                Debug.Log("------------ NO FILE SAVE DATA STRING FILE -----------------------#######");

                Debug.Log("SAVE DATA -------------------- >>>>>>>>>>>" + loadTheData);
                // isSaving becomes true here, so this second open goes down the commit path with
                // the current local prefs.
                OpenSave(true);
                GameDataManagment.GameDataManager.Instance.Load();

                if (!AccountInfo.connectToPlayfab && !connectToPlayFabSetting)
                {
                    AccountInfo.Instance.LoginButton();
                    FireBaseAnalyticsFun.instance.StartFireBaseSDK();
                    connectToPlayFabSetting = true;
                }
            }
        }
    }
    
    /// <summary>
    /// Runs after every commit, successful or not; it records the result and reloads game data
    /// either way.
    /// </summary>
    void SaveUpdate(SavedGameRequestStatus status, ISavedGameMetadata meta)
    {
        loadedFromGoogle = false;
        // Example: a Conflict or TimeoutError status leaves savedToGoogle false, while Success
        // sets it to true.
        savedToGoogle = status == SavedGameRequestStatus.Success;

        Debug.Log(status);
        Debug.Log("================================STATUS=============================" + status);


        GameDataManagment.GameDataManager.Instance.Load();
    }
}
