/*
 * Runs rewarded and interstitial video ads from Tapligh, AdMob and Unity Ads, and pays out a coin
 * gift, a double-coin reward or full energy when a rewarded video completes. Start resets the
 * reward flags and calls StartTaplighIntialize, which reads the time and sets up the gift buttons,
 * initializes all three networks, registers their callbacks and preloads the AdMob ads. Each
 * button handler sets one reward flag, then picks a network in an order that depends on the
 * cafeBazaarStore and googlePlayStore flags. The Tapligh, AdMob and Unity completion callbacks
 * each read those flags and call the matching grant method. Coin gifts advance through three
 * buttons stored under "video1" in ObscuredPrefs, and after the third one an 18000-second cooldown
 * stored under "timeVideo" is counted down once a second.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using UnityEngine.UI;
using Assets.SimpleAndroidNotifications;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using System;
using UnityEngine.Advertisements;
using Firebase.Analytics;

public class TaplighFunction : MonoBehaviour {

    /// <summary>
    /// Assigned in Start only while still null, so with two of these components in a scene the
    /// first one to start keeps the slot.
    /// </summary>
    public static TaplighFunction Instance;

    //     *********أکهىچپ أکئسى*********
    public CameraMenuRotation cameraMenuRotation;
    /// <summary>
    /// Its FullFual is called for a completed energy video, and also from OnLoadError when Tapligh
    /// reports that no ad is ready.
    /// </summary>
    public EnergyManager energyMNG;
    //     *********أکهىچپ أکئسىًِ*********

    //     *********أکهىچپ أکئسى*********
    public GameObject videoPanel;
    //     *********أکهىچپ أکئسىًِ*********

    public bool cafeBazaarStore;
    /// <summary>
    /// Each button handler tests this flag and cafeBazaarStore in two separate if blocks, not an
    /// if/else. If both are set, both branches run on one press. If neither is set, a press only
    /// shows the loading indicator and logs the analytics event.
    /// </summary>
    public bool googlePlayStore;

    /// <summary>
    /// Status line shared by the load paths and the failure paths. It shows the remaining-time text
    /// when an ad may be available, and a not-available message when every network fails.
    /// </summary>
    public Text titrMassage;

    //     *********أکهىچپ أکئسى*********
    public Text timmingText;
    /// <summary>
    /// Indexed 0 to 2 throughout, so it needs at least three entries. These are the three coin-gift
    /// buttons, and outside the cooldown at most one of them is enabled at a time.
    /// </summary>
    public Button[] vidoeShowButton;
    //     *********أکهىچپ أکئسىًِ*********

    bool testMode = false;

    //     *********أکهىچپ أکئسى*********
    // AdMob
    private InterstitialAd interstitialAd;
    private BannerView bannerView;

    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Current time in seconds from TimeManager. It is compared with the stored "timeVideo" value
    /// to decide whether the cooldown has passed.
    /// </summary>
    private int nowSeconds;
    /// <summary>
    /// Seconds still left in the cooldown. GetTimeInServer or Getgift3 sets it, and Kamshodan
    /// counts it down.
    /// </summary>
    private int secondsLeft;

    /// <summary>
    /// Given to the countdown text while a gift is unlocked or while there is no connection, and
    /// white is used while counting down.
    /// </summary>
    public Color grayButtonColor;

    private string notiMassage;
    private string notiTitle;

    /// <summary>
    /// One of three reward flags. A button handler sets one of them true and the other two false
    /// before it shows an ad, and each completion callback checks all three independently.
    /// </summary>
    public bool doubleCoinAdVideo = false;

    /// <summary>
    /// Cleared again by GiftEnergy after it pays out.
    /// </summary>
    private bool energyVideo = false;

    /// <summary>
    /// When this is set, the stored "NumGift" value picks which of the three coin gifts a completed
    /// video grants.
    /// </summary>
    private bool videoGift = false;
    //     *********أکهىچپ أکئسىًِ*********

    [TextArea(2, 2)]
    //     *********أکهىچپ أکئسى*********
    public string[] showvid; [TextArea(2, 2)]
    public string[] noShowVid;
    //     *********أکهىچپ أکئسىًِ*********

    private string TOKEN = "YOUR_TAPLIGH_TOKEN";
    /// <summary>
    /// Passed to both LoadAd and ShowAd, so the Tapligh load and the show that follows it use the
    /// same unit.
    /// </summary>
    private string UNIT_CODE = "YOUR_TAPLIGH_UNIT_CODE";

    private string _token = string.Empty;

    //     *********أکهىچپ أکئسى*********
    [SerializeField]
    string appID = "YOUR_ADMOB_APP_ID";

    [SerializeField]
    string bannerID = "YOUR_ADMOB_BANNER_UNIT_ID";

    [SerializeField]
    string interstitalID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    [SerializeField]
    string videoRewardeID = "YOUR_ADMOB_REWARDED_UNIT_ID";
    //     *********أکهىچپ أکئسىًِ*********

    //     *********UnityAD*********
    string gameId = "YOUR_UNITY_ADS_GAME_ID";
    /// <summary>
    /// Only the readiness polls in ShowAdWhenReady and ShowAdVideoWhenReady, and
    /// ShowBackToMenuVideo, read these two fields. Advertisement.Show is called with literal
    /// placement names, so changing a field changes only which placement is polled.
    /// </summary>
    public string placementIdٍRewarded = "rewardedVideo";
    public string placementId = "video";
    /// <summary>
    /// Starts true and is not reset by Start. OnAdReady sets it true and OnLoadError sets it false.
    /// The button handlers call loadAd only while it is true, so after one load error they stop
    /// trying Tapligh until an OnAdReady arrives.
    /// </summary>
    bool avaliableVideoAd = true;
    //     *********UnityAD*********

    public GameObject freeCoinBanner;
    bool freeCoinBannerBool;

    // Use this for initialization
    void Start () {

        //     *********UnityAD*********
        if (Instance == null)
        {
            // Other scripts reach this component through Instance, so it is set before the
            // networks are initialized.
            Instance = this;
        }

        // Clearing all three flags means a completion callback that arrives before any button is
        // pressed grants nothing.
        energyVideo = false;
        doubleCoinAdVideo = false;
        videoGift = false;
        //     *********UnityAD*********

        StartTaplighIntialize();
    }

    /// <summary>
    /// Must run only once. Every call adds the five AdMob handlers to the shared
    /// RewardBasedVideoAd.Instance again, so a second call would make each AdMob reward pay out
    /// twice. GetTimeInServer runs first, so the gift buttons and the countdown are set before any
    /// ad callback can grant a gift.
    /// </summary>
    public void StartTaplighIntialize()
    {
        GetTimeInServer();

        TaplighInterface.Instance.InitializeTapligh(TOKEN);

        // Test ads start off, and SetTestMode toggles them from there.
        TaplighInterface.Instance.SetTestEnable(false);

        // Set Ad Event Result
        TaplighInterface.Instance.OnAdListener = OnAdResult;

        // Set Reward Event Result
        TaplighInterface.Instance.OnRewardReadyListener = OnRewardReady;

        // AdMob
        MobileAds.SetiOSAppPauseOnBackground(true);
        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appID);

        Advertisement.Initialize(gameId);

        // The AdMob rewarded video is a single shared object, so loading, showing and the event
        // handlers below all act on the same instance.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        LoadVideoAD();
        // Both AdMob formats are requested at startup, so they may already be loaded when a button
        // or the menu return needs them.
        RequestInterstitalAD();

        rewardBasedVideo.OnAdLoaded += VideoAd_OnAdLoaded;
        rewardBasedVideo.OnAdFailedToLoad += VideoAd_OnAdFailedToLoad;
        rewardBasedVideo.OnAdCompleted += VideoAd_OnAdCompleted;
        rewardBasedVideo.OnAdRewarded += VideoAd_OnAdRewarded;
        rewardBasedVideo.OnAdClosed += VideoAd_OnAdClosed;

        IsInitialized();

        // On the call from Start, avaliableVideoAd still holds its initial true, so the
        // remaining-time text is always set here.
        if (avaliableVideoAd == true || Advertisement.IsReady() == true || rewardBasedVideo.IsLoaded() == true)
        {
            // Only the exact locale string "Farsi" selects the Farsi text. Any other value,
            // including a missing key, falls back to English.
            if (ObscuredPrefs.GetString("locale") == "Farsi")
            {
                titrMassage.text = "ﻮﯾﺪﯾﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﻩﺪﻧﺎﻣ ﯽﻗﺎﺑ ﻥﺎﻣﺯ";
            }
            else
            {
                titrMassage.text = "The remaining time to Show the video";
            }
        }
    }



    /// <summary>
    /// The load callbacks are assigned before LoadAd is called, so the result reaches OnAdReady or
    /// OnLoadError. A successful load goes straight on to showing the ad, so Tapligh loads on
    /// demand at the moment the button is pressed.
    /// </summary>
    private void loadAd()
    {
        // Set Load Event Result
        TaplighInterface.Instance.OnLoadReadyListener = OnAdReady;
        TaplighInterface.Instance.OnLoadErrorListener = OnLoadError;

        TaplighInterface.Instance.LoadAd(UNIT_CODE);
    }

    public void OnAdReady(string unitCode, string token)
    {
        // A successful load marks Tapligh available again, which lets later button presses use
        // loadAd after an earlier error.
        avaliableVideoAd = true;
        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            titrMassage.text = "ﻮﯾﺪﯾﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﻩﺪﻧﺎﻣ ﯽﻗﺎﺑ ﻥﺎﻣﺯ";
        }
        else
        {
            titrMassage.text = "The remaining time to Show the video";
        }

        Debug.Log("<--------------------------------------LOAD SUCCESSFULL. THE TOKEN IS : " + token + "     ----------------------------------------------->");
        Debug.Log("LOAD SUCCESSFULL. THE UNIT IS : " + unitCode);

        // Shows at once, so the reward is decided later in OnAdResult when it reports
        // AD_VIEWED_COMPLETELY.
        showAd();
    }

    /// <summary>
    /// Any load error marks Tapligh unavailable. In the cafeBazaarStore branch the next press then
    /// tries Unity and AdMob first. In the googlePlayStore branch it reaches the not-available
    /// message if those two aren't ready either.
    /// </summary>
    public void OnLoadError(string unitCode, LoadErrorStatus error)
    {
        avaliableVideoAd = false;
        Debug.Log("ON LOAD ERROR : " + error.ToString());

        string result = "On Load Error : ";

        switch (error)
        {
            case LoadErrorStatus.NO_INTERNET_ACCSSES:
                result += "No Internet Access";
                break;
            case LoadErrorStatus.BAD_TOKEN_USED:
                result += "Bad Token Used";
                break;
            case LoadErrorStatus.AD_UNIT_DISABLED:
                result += "Ad Unit Disabled";
                break;
            case LoadErrorStatus.AD_UNIT_NOT_FOUND:
                result += "Ad Unit Not Found";
                break;
            case LoadErrorStatus.INTERNAL_ERROR:
                result += "Internal Error";
                break;
            case LoadErrorStatus.NO_AD_READY:
                result += "No Ad Ready";
                // For this status energy is filled directly, whichever reward flag was set by the
                // button.
                energyMNG.FullFual();
                break;
            case LoadErrorStatus.AD_UNIT_NOT_READY:
                result += "Ad Unit Not Ready";
                break;
        }

        Debug.Log("ON LOAD ERROR : THE UNIT IS : " + unitCode);
        Debug.Log(result);
        // Hides the loading indicator that the button handler turned on, since no ad will follow
        // this failed load.
        LoadingManagerProgress.instance.DeactiveLoading();
    }



    /// <summary>
    /// Reassigns OnAdListener to the same handler set during initialization before each show, so
    /// the result always reaches OnAdResult.
    /// </summary>
    void showAd()
    {
        // Set Ad Event Result
        TaplighInterface.Instance.OnAdListener = OnAdResult;

        TaplighInterface.Instance.ShowAd(UNIT_CODE);
    }

    public void SetTestMode()
    {
        // Each call flips test mode, and the new value is passed to the SDK below.
        testMode = !testMode;

        string msg = string.Empty;

        if (testMode)
        {
            msg = "ON";
        }
        else
        {
            msg = "OFF";
        }
        TaplighInterface.Instance.SetTestEnable(testMode);
    }

    public void VerifyToken()
    {
        // Set Verify Event Result
        TaplighInterface.Instance.OnTokenVerifyFinishedListener = OnVerifyListener;

        TaplighInterface.Instance.VerifyToken(_token);
    }

    public void GetTaplighVersion()
    {
        Debug.Log("Tapligh SDK Version : " + TaplighInterface.Instance.GetTaplighVersion());
    }


    /// <summary>
    /// Only AD_VIEWED_COMPLETELY grants a reward. Every case hides the loading indicator, and
    /// closing or clicking grants nothing. Only the prefix in msg is logged.
    /// </summary>
    void OnAdResult(AdResult result, string token)
    {
        string msg = "Ad Result : ";

        switch (result)
        {
            case AdResult.BAD_TOKEN_USED:
                LoadingManagerProgress.instance.DeactiveLoading();

                break;
            case AdResult.INTERNAL_ERROR:
                LoadingManagerProgress.instance.DeactiveLoading();

                break;
            // When no ad is ready, the player gets a popup and the status text set in the locale's
            // language.
            case AdResult.NO_AD_READY:
                if (ObscuredPrefs.GetString("locale") == "Farsi")
                {
                    LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ");
                    titrMassage.text = "ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ";
                }
                else
                {
                    LoadingManagerProgress.instance.PopUpMassageFun("Rewarded Video AD Not Avaliable");
                    titrMassage.text = "Rewarded Video AD Not Avaliable";
                }
                LoadingManagerProgress.instance.DeactiveLoading();

                break;
            case AdResult.NO_INTERNET_ACSSES:
                LoadingManagerProgress.instance.DeactiveLoading();

                break;
            case AdResult.AD_VIEWED_COMPLETELY:

                // The button sets "NumGift" to 1, 2 or 3 before showing the ad. Any other stored
                // value, such as 0 after ResetSaveVideo, grants no coin gift.
                if (videoGift == true)
                {
                    switch (ObscuredPrefs.GetInt("NumGift"))
                    {
                        case 1: Getgift1(); break;
                        case 2: Getgift2(); break;
                        case 3: Getgift3(); break;
                    }
                }
                // The three flags are tested independently, so the reward follows whichever flags
                // are still set. GiftDoublAmmo doesn't clear its flag, so it stays set until the
                // next button or the menu-return ad changes it.
                if (doubleCoinAdVideo == true)
                    GiftDoublAmmo();
                if (energyVideo == true)
                    GiftEnergy();

                LoadingManagerProgress.instance.DeactiveLoading();

                break;
            case AdResult.AD_CLICKED:
                LoadingManagerProgress.instance.DeactiveLoading();

                break;
            case AdResult.AD_IMAGE_CLOSED:
                LoadingManagerProgress.instance.DeactiveLoading();

                break;
            case AdResult.AD_VIDEO_CLOSED_AFTER_FULL_VIEW:
                LoadingManagerProgress.instance.DeactiveLoading();

                break;
            case AdResult.AD_VIDEO_CLOSED_ON_VIEW:
                LoadingManagerProgress.instance.DeactiveLoading();

                break;
        }

        Debug.Log(msg);
    }

    /// <summary>
    /// Only logs the reward string, and no reward is granted from this callback.
    /// </summary>
    void OnRewardReady(string reward)
    {
        Debug.Log("Your Reward is : (" + reward + ")");
    }

    /// <summary>
    /// No result is acted on, so this callback has no effect beyond receiving the verify result.
    /// </summary>
    void OnVerifyListener(TokenResult tokenResult)
    {
        switch (tokenResult)
        {
            case TokenResult.INTERNAL_ERROR:
                break;
            case TokenResult.NOT_USED:
                break;
            case TokenResult.SUCCESS:
                break;
            case TokenResult.TOKEN_EXPIRED:
                break;
            case TokenResult.TOKEN_NOT_FOUND:
                break;
        }
    }

    void IsInitialized()
    {
        // Only logs whether the Tapligh SDK reports that initialization is done.
        Debug.Log("Tapligh SDK Initialized : " + TaplighInterface.Instance.IsInitializeDone().ToString());
    }

    //     *********أکهىچپ أکئسى*********
    void RequestBanner()
    {
        // ShowBanner and HideBanner use bannerView, which is only created here, so this must run
        // before either of them. The banner is loaded and then hidden right away, so it sits ready
        // until ShowBanner is called.
        bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

        HideBanner();
    }

    void RequestInterstitalAD()
    {
        // A new InterstitialAd is built for each request. ShowInterstitalAD calls this again
        // whenever the current one isn't loaded, which includes after it has been shown.
        interstitialAd = new InterstitialAd(interstitalID);

        AdRequest request = new AdRequest.Builder().Build();
        interstitialAd.LoadAd(request);
    }

    public void ShowInterstitalAD()
    {
        // Only Google Play builds show interstitials, and other builds return without requesting
        // one.
        if (!googlePlayStore)
            return;

        // When the ad isn't loaded, this call only starts a load and shows nothing, so the next
        // call is the one that can show it.
        if (interstitialAd.IsLoaded())
            interstitialAd.Show();
        else
            RequestInterstitalAD();
    }

    public void ShowBanner()
    {
        bannerView.Show();
    }

    public void HideBanner()
    {
        bannerView.Hide();
    }


    /// <summary>
    /// The load is requested only when no ad is loaded already. The status text is set at request
    /// time, before the load result is known.
    /// </summary>
    public void LoadVideoAD()
    {
        if (!rewardBasedVideo.IsLoaded())
        {
            // Ask to load video before showtime for a better user expirience 
            AdRequest rewardedBasedVideoRequest = new AdRequest.Builder().Build();
            rewardBasedVideo.LoadAd(rewardedBasedVideoRequest, videoRewardeID);
            if (ObscuredPrefs.GetString("locale") == "Farsi")
            {
                titrMassage.text = "ﻮﯾﺪﯾﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﻩﺪﻧﺎﻣ ﯽﻗﺎﺑ ﻥﺎﻣﺯ";
            }
            else
            {
                titrMassage.text = "The remaining time to Show the video";
            }
        }
    }


    /// <summary>
    /// If no ad is loaded, this only starts a load and returns. The button handlers call it only
    /// after IsLoaded is true, so that path comes from other callers.
    /// </summary>
    public void ShowVideoRewardedAD()
    {
        if (rewardBasedVideo.IsLoaded())
        { rewardBasedVideo.Show(); }
        else
        { LoadVideoAD(); }

        Debug.Log("Video PLay Activeeeeeeeee");
    }

    //------------------------------------------------------------

    void VideoAd_OnAdLoaded(object sender, System.EventArgs e)
    {
        Debug.Log("Video ADmob is Loaded");
    }

    void VideoAd_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        // A failed load hides the loading indicator, so the screen isn't left waiting.
        Debug.Log("Video ADmob is Failed to Load");

        LoadingManagerProgress.instance.DeactiveLoading();
    }

    void VideoAd_OnAdCompleted(object sender, System.EventArgs e)
    {
        Debug.Log("************************************************** Video ADmob is Completed ***********************************************");

        // Completion only hides the indicator. The reward is paid in VideoAd_OnAdRewarded.
        LoadingManagerProgress.instance.DeactiveLoading();
    }

    void VideoAd_OnAdClosed(object sender, System.EventArgs e)
    {
        Debug.Log("Video ADmob is Closed");

        // Closing hides the indicator whether or not the video was rewarded.
        LoadingManagerProgress.instance.DeactiveLoading();
    }

    /// <summary>
    /// Pays out the same way as the Tapligh AD_VIEWED_COMPLETELY case and the Unity Finished case.
    /// The three blocks must stay in step so every network grants the same reward.
    /// </summary>
    void VideoAd_OnAdRewarded(object sender, System.EventArgs e)
    {
        Debug.Log("************************************** Video ADmob is Rewarded ****************************************");

        if (videoGift == true)
        {
            switch (ObscuredPrefs.GetInt("NumGift"))
            {
                case 1: Getgift1(); break;
                case 2: Getgift2(); break;
                case 3: Getgift3(); break;
            }
        }

        if (doubleCoinAdVideo == true)
            GiftDoublAmmo();

        if (energyVideo == true)
            GiftEnergy();

        LoadingManagerProgress.instance.DeactiveLoading();
    }

    //------------------------------------------------------------
    
    public void ShowUnityVideoAd()
    {
        // Plays the non-rewarded Unity video. No result callback is attached, so it grants nothing
        // and never hides the loading indicator.
        StartCoroutine(ShowAdVideoWhenReady());
    }

    /// <summary>
    /// Polls every 0.25 seconds until placementId is ready, with no timeout. If the placement never
    /// becomes ready, the coroutine keeps running until the component's GameObject is disabled or
    /// destroyed.
    /// </summary>
    IEnumerator ShowAdVideoWhenReady()
    {
        while (!Advertisement.IsReady(placementId))
        {
            yield return new WaitForSeconds(0.25f);
        }
        // This second check is on the default placement. If that one isn't ready at this moment,
        // the coroutine ends without showing anything.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
    }


    public void ShowUnityAd()
    {
        StartCoroutine(ShowAdWhenReady());
    }

    /// <summary>
    /// Same polling as ShowAdVideoWhenReady, but for the rewarded placement. The result callback
    /// here is what grants the reward.
    /// </summary>
    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.IsReady(placementIdٍRewarded))
        {
            yield return new WaitForSeconds(0.25f);
        }
        // If the default placement isn't ready when the rewarded one is, nothing is shown and
        // HandleAdResult is never called.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = HandleAdResult,
            });
        }
    }

    /// <summary>
    /// Only Finished grants a reward. Skipped and Failed just hide the loading indicator.
    /// </summary>
    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("################################################Player Finished UnityADs###############################################");

                if (videoGift == true)
                {
                    switch (ObscuredPrefs.GetInt("NumGift"))
                    {
                        case 1: Getgift1(); break;
                        case 2: Getgift2(); break;
                        case 3: Getgift3(); break;
                    }
                }

                if (doubleCoinAdVideo == true)
                    GiftDoublAmmo();

                if (energyVideo == true)
                    GiftEnergy();

                LoadingManagerProgress.instance.DeactiveLoading();
                break;

            case ShowResult.Skipped:
                Debug.Log("Player did not fully watch the ad");

                LoadingManagerProgress.instance.DeactiveLoading();
                break;

            case ShowResult.Failed:
                Debug.Log("Player failed to lunch the ad ? internet ?");

                LoadingManagerProgress.instance.DeactiveLoading();
                break;
        }
    }

    /// <summary>
    /// The three gift buttons differ only in the "NumGift" value they store. In the cafeBazaarStore
    /// branch the order is Tapligh, then Unity, then AdMob, and in the googlePlayStore branch it is
    /// Unity, then AdMob, then Tapligh. For example, a cafeBazaarStore build after a Tapligh load
    /// error, with Unity not ready and AdMob loaded, goes to AdMob.
    /// </summary>
    public void ShowVideoButton1()
    {
        LoadingManagerProgress.instance.ActiveMidileLoading();
        // The gift number is saved before any ad starts, because the completion callback reads it
        // back to decide which gift to pay.
        ObscuredPrefs.SetInt("NumGift", 1);

        if (cafeBazaarStore)
        {

            videoGift = true;
            doubleCoinAdVideo = false;
            energyVideo = false;

            // For Tapligh this is the result of the last load, not a readiness check, since
            // Tapligh loads only when loadAd is called.
            if (avaliableVideoAd == true)
                // TapLigh Video Ve Bazaar
                loadAd();
            else if (Advertisement.IsReady() == true)
            {
                Debug.Log("---------------------------------- UNITYADS SHOWAD_VIDEO  ---------------------------------------");
                ShowUnityAd();
            }
            else if (rewardBasedVideo.IsLoaded() == true)
            {
                Debug.Log("---------------------------------- ADMOB SHOWAD_VIDEO -------------------------------------------");
                ShowVideoRewardedAD();
            }
            else
            {
                // When no network can play, all three gift buttons are disabled. They stay that
                // way until GetTimeInServer or a gift method enables one again.
                vidoeShowButton[0].interactable = false;
                vidoeShowButton[1].interactable = false;
                vidoeShowButton[2].interactable = false;
                LoadingManagerProgress.instance.DeactiveLoading();

                // The cafeBazaarStore branch always uses the Farsi message here and doesn't check
                // the locale.
                LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ");
                titrMassage.text = "ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ";
            }
        }

        // This is a separate if, not an else. With both store flags set, a second ad attempt can
        // start on the same press.
        if (googlePlayStore)
        {
            videoGift = true;
            doubleCoinAdVideo = false;
            energyVideo = false;

            if (Advertisement.IsReady() == true)
            {
                Debug.Log("--------------------------------- UNITYADS SHOWAD_VIDEO ----------------------------------------");
                ShowUnityAd();
            }
            else if (rewardBasedVideo.IsLoaded() == true)
            {
                Debug.Log("----------------------------------ADMOB SHOWAD_VIDEO -------------------------------------------");
                ShowVideoRewardedAD();
            }
            else if (avaliableVideoAd == true)
            {
                loadAd();
            }
            else
            {
                vidoeShowButton[0].interactable = false;
                vidoeShowButton[1].interactable = false;
                vidoeShowButton[2].interactable = false;
                LoadingManagerProgress.instance.DeactiveLoading();

                LoadingManagerProgress.instance.PopUpMassageFun("Rewarded Video AD Not Avaliable");
                titrMassage.text = "Rewarded Video AD Not Avaliable";
            }
        }

        // Logged on every press, whether or not an ad was actually shown.
        FirebaseAnalytics.LogEvent(
      FirebaseAnalytics.EventSelectContent,
      new Parameter(FirebaseAnalytics.ParameterItemName, "Video_Gift"));
    }

    /// <summary>
    /// Same flow as ShowVideoButton1, but it stores gift number 2, so the completion callbacks call
    /// Getgift2.
    /// </summary>
    public void ShowVideoButton2()
    {
        LoadingManagerProgress.instance.ActiveMidileLoading();
        ObscuredPrefs.SetInt("NumGift", 2);

        if (cafeBazaarStore)
        {
            videoGift = true;
            doubleCoinAdVideo = false;
            energyVideo = false;

            if (avaliableVideoAd == true)
                loadAd();
            else if (Advertisement.IsReady() == true)
            {
                Debug.Log("---------------------------------- UNITYADS SHOWAD_VIDEO  ---------------------------------------");
                ShowUnityAd();
            }
            else if (rewardBasedVideo.IsLoaded() == true)
            {
                Debug.Log("---------------------------------- ADMOB SHOWAD_VIDEO -------------------------------------------");
                ShowVideoRewardedAD();
            }
            else
            {
                vidoeShowButton[0].interactable = false;
                vidoeShowButton[1].interactable = false;
                vidoeShowButton[2].interactable = false;
                LoadingManagerProgress.instance.DeactiveLoading();

                LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ");
                titrMassage.text = "ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ";
            }
        }

        if (googlePlayStore)
        {
            videoGift = true;
            doubleCoinAdVideo = false;
            energyVideo = false;

            if (Advertisement.IsReady() == true)
            {
                Debug.Log("--------------------------------- UNITYADS SHOWAD_VIDEO ----------------------------------------");
                ShowUnityAd();
            }
            else if (rewardBasedVideo.IsLoaded() == true)
            {
                Debug.Log("----------------------------------ADMOB SHOWAD_VIDEO -------------------------------------------");
                ShowVideoRewardedAD();
            }
            else if (avaliableVideoAd == true)
            {
                loadAd();
            }
            else
            {
                vidoeShowButton[0].interactable = false;
                vidoeShowButton[1].interactable = false;
                vidoeShowButton[2].interactable = false;
                LoadingManagerProgress.instance.DeactiveLoading();

                LoadingManagerProgress.instance.PopUpMassageFun("Rewarded Video AD Not Avaliable");
                titrMassage.text = "Rewarded Video AD Not Avaliable";
            }
        }

        FirebaseAnalytics.LogEvent(
      FirebaseAnalytics.EventSelectContent,
      new Parameter(FirebaseAnalytics.ParameterItemName, "Video_Gift"));
    }

    /// <summary>
    /// Same flow as ShowVideoButton1, but it stores gift number 3, so a completed video triggers
    /// Getgift3 and the cooldown.
    /// </summary>
    public void ShowVideoButton3()
    {
        LoadingManagerProgress.instance.ActiveMidileLoading();
        ObscuredPrefs.SetInt("NumGift", 3);

        if (cafeBazaarStore)
        {
            videoGift = true;
            doubleCoinAdVideo = false;
            energyVideo = false;

            if (avaliableVideoAd == true)
                loadAd();
            else if (Advertisement.IsReady() == true)
            {
                Debug.Log("---------------------------------- UNITYADS SHOWAD_VIDEO  ---------------------------------------");
                ShowUnityAd();
            }
            else if (rewardBasedVideo.IsLoaded() == true)
            {
                Debug.Log("---------------------------------- ADMOB SHOWAD_VIDEO -------------------------------------------");
                ShowVideoRewardedAD();
            }
            else
            {
                vidoeShowButton[0].interactable = false;
                vidoeShowButton[1].interactable = false;
                vidoeShowButton[2].interactable = false;
                LoadingManagerProgress.instance.DeactiveLoading();

                LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ");
                titrMassage.text = "ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ";
            }
        }

        if (googlePlayStore)
        {
            videoGift = true;
            doubleCoinAdVideo = false;
            energyVideo = false;

            if (Advertisement.IsReady() == true)
            {
                Debug.Log("--------------------------------- UNITYADS SHOWAD_VIDEO ----------------------------------------");
                ShowUnityAd();
            }
            else if (rewardBasedVideo.IsLoaded() == true)
            {
                Debug.Log("----------------------------------ADMOB SHOWAD_VIDEO -------------------------------------------");
                ShowVideoRewardedAD();
            }
            else if (avaliableVideoAd == true)
            {
                loadAd();
            }
            else
            {
                vidoeShowButton[0].interactable = false;
                vidoeShowButton[1].interactable = false;
                vidoeShowButton[2].interactable = false;
                LoadingManagerProgress.instance.DeactiveLoading();

                LoadingManagerProgress.instance.PopUpMassageFun("Rewarded Video AD Not Avaliable");
                titrMassage.text = "Rewarded Video AD Not Avaliable";
            }
        }

        FirebaseAnalytics.LogEvent(
      FirebaseAnalytics.EventSelectContent,
      new Parameter(FirebaseAnalytics.ParameterItemName, "Video_Gift"));
    }

    /// <summary>
    /// Sets only the double-coin flag. It doesn't write "NumGift", and when nothing can play it
    /// leaves the gift buttons as they are.
    /// </summary>
    public void ShowVideoDoubleCoin()
    {
        LoadingManagerProgress.instance.ActiveMidileLoading();

        if (cafeBazaarStore)
        {
            videoGift = false;
            doubleCoinAdVideo = true;
            energyVideo = false;

            if (avaliableVideoAd == true)
                loadAd();
            else if (Advertisement.IsReady() == true)
            {
                Debug.Log("----------------------------------UNITYADS SHOWAD_VIDEO -------------------------------------------");
                ShowUnityAd();
            }
            else if (rewardBasedVideo.IsLoaded() == true)
            {
                Debug.Log("----------------------------------ADMOB SHOWAD_VIDEO -------------------------------------------");
                ShowVideoRewardedAD();
            }
            else
            {
                LoadingManagerProgress.instance.DeactiveLoading();

                LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ");
                titrMassage.text = "ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ";
            }
        }

        if (googlePlayStore)
        {
            videoGift = false;
            doubleCoinAdVideo = true;
            energyVideo = false;

            if (Advertisement.IsReady() == true)
            {
                Debug.Log("----------------------------------UNITYADS SHOWAD_VIDEO -------------------------------------------");
                ShowUnityAd();
            }
            else if (rewardBasedVideo.IsLoaded() == true)
            {
                Debug.Log("----------------------------------ADMOB SHOWAD_VIDEO -------------------------------------------");
                ShowVideoRewardedAD();
            }
            else if (avaliableVideoAd == true)
            {
                loadAd();
            }
            else
            {
                LoadingManagerProgress.instance.DeactiveLoading();

                LoadingManagerProgress.instance.PopUpMassageFun("Rewarded Video AD Not Avaliable");
                titrMassage.text = "Rewarded Video AD Not Avaliable";
            }
        }

        FirebaseAnalytics.LogEvent(
      FirebaseAnalytics.EventSelectContent,
      new Parameter(FirebaseAnalytics.ParameterItemName, "Video_DobleCoin"));
    }

    /// <summary>
    /// Sets only the energy flag. A completed video then calls GiftEnergy, which clears the flag
    /// and fills energy.
    /// </summary>
    public void ShowVideoForFullEnergy()
    {
        LoadingManagerProgress.instance.ActiveMidileLoading();

        if (cafeBazaarStore)
        {
            videoGift = false;
            doubleCoinAdVideo = false;
            energyVideo = true;

            if (avaliableVideoAd == true)
            {
                loadAd();
            }
            else if (Advertisement.IsReady() == true)
            {
                Debug.Log("----------------------------------UNITYADS SHOWAD_VIDEO -------------------------------------------");
                ShowUnityAd();
            }
            else if (rewardBasedVideo.IsLoaded() == true)
            {
                Debug.Log("----------------------------------ADMOB SHOWAD_VIDEO -------------------------------------------");
                ShowVideoRewardedAD();
            }
            else
            {
                LoadingManagerProgress.instance.DeactiveLoading();

                LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ");
                titrMassage.text = "ﺪﯿﻨﮐ ﺵﻼﺗ ﺍﺪﻌﺑ ﺎﻔﻄﻟ ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ﯼﺍﺮﺑ ﯽﺗﺎﻐﯿﻠﺒﺗ ﻮﯾﺪﯾﻭ";
            }
        }

        if (googlePlayStore)
        {
            videoGift = false;
            doubleCoinAdVideo = false;
            energyVideo = true;

            if (Advertisement.IsReady() == true)
            {
                Debug.Log("----------------------------------UNITYADS SHOWAD_VIDEO -------------------------------------------");
                ShowUnityAd();
            }
            else if (rewardBasedVideo.IsLoaded() == true)
            {
                Debug.Log("----------------------------------ADMOB SHOWAD_VIDEO -------------------------------------------");
                ShowVideoRewardedAD();
            }
            else if (avaliableVideoAd == true)
            {
                loadAd();
            }
            else
            {
                LoadingManagerProgress.instance.DeactiveLoading();

                LoadingManagerProgress.instance.PopUpMassageFun("Rewarded Video AD Not Avaliable");
                titrMassage.text = "Rewarded Video AD Not Avaliable";
            }
        }

        FirebaseAnalytics.LogEvent(
      FirebaseAnalytics.EventSelectContent,
      new Parameter(FirebaseAnalytics.ParameterItemName, "Video_Energy"));
    }

    /// <summary>
    /// Called once a second by InvokeRepeating while the cooldown runs, and by name only, so
    /// renaming this method silently stops the countdown. secondsLeft holds the seconds still to wait.
    /// </summary>
    void Kamshodan()
    {
        // The decrement comes before the check. A countdown starting at 18000 first shows 17999 as
        // "4:59:59" (allMinutes 299, hour 4, minute 59, second 59), and the timer stops on the
        // tick that takes it to -1.
        secondsLeft = secondsLeft - 1;
        if (secondsLeft >= 0)
        {
            int allMinutes = secondsLeft / 60; //minute
            int hour = allMinutes / 60;
            int minute = allMinutes % 60;
            int second = secondsLeft % 60;
            // Worked example: secondsLeft = 3725 gives allMinutes 62, hour 1, minute 2, second 5, shown as "1:2:5".
            // Fields are not zero-padded.
            timmingText.text = hour.ToString() + ":" + minute.ToString() + ":" + second.ToString();
            timmingText.color = Color.white;
        }
        else
        {
            // Once the count passes zero, this repeating call is stopped and the server time is
            // read again, so the next gift button can unlock or a new countdown starts.
            CancelInvoke("Kamshodan");
            GetTimeInServer();
        }
    }

    /// <summary>
    /// Reads the current time into nowSeconds, then sets the three gift buttons and the countdown from it.
    /// Start calls this before any ad network is touched, so nowSeconds and the button state are ready
    /// before a gift can be granted.
    /// </summary>
    private void GetTimeInServer()
    {
        // Stops TimeManager's coroutine that was started under the name "getTime" before reading
        // the time once here.
        TimeManager.sharedInstance.StopCoroutine("getTime");
        nowSeconds = TimeManager.sharedInstance.getCurrentTimeNowSeconds();

        // The gift buttons and the countdown are only changed while TimeManager reports a
        // connection. Offline, the buttons keep their previous state.
        if (TimeManager.sharedInstance.NoInternetConnection() == false)
        {

            // 18000 seconds is five hours. "timeVideo" defaults to 0 and is reset to 0 by
            // ResetSaveVideo, so in that case any time above 18000 counts as the cooldown having
            // passed.
            if ((nowSeconds - ObscuredPrefs.GetInt("timeVideo", 0)) > 18000)
            {
                // "video1" records how far through the chain the player is: 0 enables the first
                // button, 1 the second and 2 the third. Any other value leaves the buttons
                // unchanged.
                switch (ObscuredPrefs.GetInt("video1", 0))
                {
                    case 0:
                        vidoeShowButton[0].interactable = true;
                        vidoeShowButton[1].interactable = false;
                        vidoeShowButton[2].interactable = false;
                        break;

                    case 1:
                        vidoeShowButton[0].interactable = false;
                        vidoeShowButton[1].interactable = true;
                        vidoeShowButton[2].interactable = false;
                        break;

                    case 2:
                        vidoeShowButton[0].interactable = false;
                        vidoeShowButton[1].interactable = false;
                        vidoeShowButton[2].interactable = true;
                        break;
                }
                timmingText.color = grayButtonColor;

            }
            else
            {
                timmingText.color = Color.white;
                vidoeShowButton[0].interactable = false;
                vidoeShowButton[1].interactable = false;
                vidoeShowButton[2].interactable = false;
                // Remaining wait is 18000 minus the elapsed seconds. For example, 3600 seconds
                // since timeVideo leaves secondsLeft = 14400, shown as "4:0:0".
                secondsLeft = nowSeconds - ObscuredPrefs.GetInt("timeVideo");
                secondsLeft = 18000 - secondsLeft;


                // Cancelling first keeps a single timer. A second InvokeRepeating would decrement
                // secondsLeft twice a second.
                CancelInvoke("Kamshodan");
                InvokeRepeating("Kamshodan", 1, 1);
            }
        }
        else
        {
            // Offline, the text comes from noShowVid, index 0 for Farsi and 1 otherwise, so that
            // array needs at least two entries.
            timmingText.color = grayButtonColor;

            if (ObscuredPrefs.GetString("locale") == "Farsi")
            {
                timmingText.text = noShowVid[0];
            }
            else
            {
                timmingText.text = noShowVid[1];
            }
        }
    }

    /// <summary>
    /// The first step of the gift chain. It moves "video1" to 1 and enables only the second button,
    /// with no cooldown, then adds 100 coins.
    /// </summary>
    public void Getgift1()
    {
        
        ObscuredPrefs.SetInt("video1", 1);
        vidoeShowButton[0].interactable = false;
        vidoeShowButton[1].interactable = true;
        vidoeShowButton[2].interactable = false;

        // The coin amount is held in an ObscuredInt, and the same value is passed to PlusCoin and
        // shown in the popup.
        ObscuredInt giftValue = 100;
        GameDataManager.Instance.PlusCoin(giftValue);

        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷ ﺖﻓﺎﯾﺭﺩ ﻪﮑﺳ  " + giftValue.ToString() + " ﺩﺍﺪﻌﺗ ");
        }
        else
        {
            LoadingManagerProgress.instance.PopUpMassageFun(giftValue.ToString() + " Coins  Recived");
        }



        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            notiMassage = "زمان انتظار برای دیدن ویدیو به پایان رسید";
            notiTitle = "فرمانده";
        }
        else
        {
            notiMassage = "Waiting Time for See Video Ended";
            notiTitle = "COMMANDER";
        }
    }

    /// <summary>
    /// The second step of the chain. It moves "video1" to 2, enables only the third button, adds
    /// 200 coins and sets "GetGiftButton" to 0.
    /// </summary>
    public void Getgift2()
    {
        
        ObscuredPrefs.SetInt("video1", 2);
        vidoeShowButton[0].interactable = false;
        vidoeShowButton[1].interactable = false;
        vidoeShowButton[2].interactable = true;
        ObscuredInt giftValue = 200;
        GameDataManager.Instance.PlusCoin(giftValue);

        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷ ﺖﻓﺎﯾﺭﺩ ﻪﮑﺳ  " + giftValue.ToString() + " ﺩﺍﺪﻌﺗ ");
        }
        else
        {
            LoadingManagerProgress.instance.PopUpMassageFun(giftValue.ToString() + " Coins  Recived");
        }

        ObscuredPrefs.SetInt("GetGiftButton", 0);

        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            notiMassage = "زمان انتظار برای دیدن ویدیو به پایان رسید";
            notiTitle = "فرمانده";
        }
        else
        {
            notiMassage = "Waiting Time for See Video Ended";
            notiTitle = "COMMANDER";
        }
    }

    /// <summary>
    /// The last step of the chain. It sends "video1" back to 0, disables all three buttons, starts
    /// the five-hour cooldown, adds 400 coins and schedules a notification for when the wait ends.
    /// </summary>
    public void Getgift3()
    {
        
        // Going back to 0 means that once the cooldown ends, GetTimeInServer enables the first
        // button again.
        ObscuredPrefs.SetInt("video1", 0);
        vidoeShowButton[0].interactable = false;
        vidoeShowButton[1].interactable = false;
        vidoeShowButton[2].interactable = false;

        // nowSeconds is read again here, so the cooldown starts when this gift is claimed, not when the
        // time was last checked.
        nowSeconds = TimeManager.sharedInstance.getCurrentTimeNowSeconds();
        ObscuredPrefs.SetInt("timeVideo", nowSeconds);
        // Since timeVideo was just set to nowSeconds, this is 0, so secondsLeft starts at the full 18000 seconds.
        secondsLeft = nowSeconds - ObscuredPrefs.GetInt("timeVideo");
        secondsLeft = 18000 - secondsLeft;

        // Cancelling before InvokeRepeating keeps one countdown running even if a countdown from
        // GetTimeInServer is already active.
        CancelInvoke("Kamshodan");
        InvokeRepeating("Kamshodan", 1, 1);

        ObscuredInt giftValue = 400;
        GameDataManager.Instance.PlusCoin(giftValue);

        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷ ﺖﻓﺎﯾﺭﺩ ﻪﮑﺳ  " + giftValue.ToString() + " ﺩﺍﺪﻌﺗ ");
        }
        else
        {
            LoadingManagerProgress.instance.PopUpMassageFun(giftValue.ToString() + " Coins  Recived");
        }
        ObscuredPrefs.SetInt("GetGiftButton", 0);

        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            notiMassage = "زمان انتظار برای دیدن ویدیو به پایان رسید";
            notiTitle = "فرمانده";
        }
        else
        {
            notiMassage = "Waiting Time for See Video Ended";
            notiTitle = "COMMANDER";
        }

        // The Id is drawn from 0 up to but not including int.MaxValue, so each claim schedules its
        // own notification. The 18000-second delay matches the cooldown, so the notification
        // arrives when the first button unlocks.
        NotificationParams notificationParams = new NotificationParams
        {
            Id = UnityEngine.Random.Range(0, int.MaxValue),
            Delay = TimeSpan.FromSeconds(18000),
            Title = notiTitle,
            Message = notiMassage,
            Ticker = "Ticker",
            Sound = true,
            Vibrate = true,
            Light = true,
            SmallIcon = NotificationIcon.Clock,
            SmallIconColor = new Color(0, 0.5f, 0),
            LargeIcon = "app_icon"
        };

        NotificationManager.SendCustom(notificationParams);
    }

    /// <summary>
    /// Clears energyVideo after paying out. The other two flags are left as they are until the next
    /// button sets them or the back-to-menu ad clears them.
    /// </summary>
    void GiftEnergy()
    {

        energyVideo = false;
        energyMNG.FullFual();
    }

    /// <summary>
    /// Hands the double-coin reward to cameraMenuRotation. Unlike GiftEnergy, it doesn't clear its
    /// flag.
    /// </summary>
    void GiftDoublAmmo()
    {
        Debug.Log("---------------------------- Double Coin ---------------------------");

        cameraMenuRotation.GetRewardDoubleCoin();
    }

    public void ActiveVideoPanel()
    {
        // Turning the panel off before on means its components get OnDisable and OnEnable again
        // even if it was already active.
        videoPanel.SetActive(false);
        videoPanel.SetActive(true);
    }

    public void DeActiveVideoPanel()
    {
        videoPanel.SetActive(false);
    }

    /// <summary>
    /// Only Google Play builds show an ad on returning to the menu. The Unity video and the AdMob
    /// rewarded video are tried before the interstitial, and the reward flags are cleared here, so
    /// this ad pays nothing.
    /// </summary>
    public void ShowBackToMenuVideo()
    {
        videoGift = false;
        doubleCoinAdVideo = false;
        energyVideo = false;

        if (googlePlayStore)
        {
            // Only checks readiness here. ShowUnityVideoAd then polls the same placement again
            // before it shows.
            if (Advertisement.IsReady(placementId))
            {
                ShowUnityVideoAd();
            }
            else if (rewardBasedVideo.IsLoaded())
            {
                ShowVideoRewardedAD();
            }
            else if (interstitialAd.IsLoaded())
            {
                interstitialAd.Show();
            }
        }
    }

    /// <summary>
    /// Resets the chain to the first button and clears the cooldown start. The buttons, the
    /// countdown text and any running Kamshodan are not touched until GetTimeInServer runs again.
    /// </summary>
    public void ResetSaveVideo()
    {
        ObscuredPrefs.SetInt("video1", 0);
        ObscuredPrefs.SetInt("NumGift", 0);
        ObscuredPrefs.SetInt("timeVideo", 0);
    }

    void FreeCoinBannerActive()
    {
        // The banner is hidden again 15 seconds later by the string-named Invoke, so renaming
        // FreeCoinBannerDeActive would leave it showing.
        freeCoinBanner.SetActive(true);
        Invoke("FreeCoinBannerDeActive", 15);
    }

    void FreeCoinBannerDeActive()
    {
        freeCoinBanner.SetActive(false);
    }

}
