/*
 * Sets up AdMob and Unity Ads when googleplayStore is set, and runs a rewarded-video cooldown in
 * which a server time request decides whether the reward button is enabled or a countdown is
 * shown. Watching an AdMob rewarded video through AdmobRewardedVideoShow leads to gift, which
 * stores that server time, adds coins and restarts the 600-second countdown driven by kamshodan.
 * ShowBackToMenuVideo plays whichever ad is ready, using backToMenuVideo so that path pays no
 * gift.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class ADManager : MonoBehaviour {
    /// <summary>
    /// Set by the first instance to run Start; later instances leave it unchanged.
    /// </summary>
    public static ADManager instance;
    public bool googleplayStore;
    [SerializeField]
    string appID = "YOUR_ADMOB_APP_ID";
    [SerializeField]
    string bannerID = "YOUR_ADMOB_BANNER_ID";
    [SerializeField]
    string interstitalID = "YOUR_ADMOB_INTERSTITIAL_ID";
    [SerializeField]
    string videoRewardeID = "YOUR_ADMOB_REWARDED_ID";


    /// <summary>
    /// nowSeconds holds the last time read from the server, which gift stores as the start of the
    /// next cooldown; secondsLeft is the countdown that kamshodan decreases once per second.
    /// </summary>
    int nowSeconds, j, secondsLeft, p;
    // Set while the back-to-menu ad is a rewarded video, which pays no gift.
    bool backToMenuVideo;
    public Text timeing;
    public Text sumGift;

    public GameObject giftMenu;
    public Button ButtonShowVideo;
    InterstitialAd interstitialAd;
    BannerView bannerView;
    RewardBasedVideoAd rewardBasedVideo;
    

    private string gameId = "YOUR_UNITY_ADS_GAME_ID";
    public string placementIdٍRewarded = "rewardedVideo";
    public string placementId = "video";


    private void Start()
    {
        if(instance == null)
        {
            instance = this;
        }


        // AdMob objects are created only here; without googleplayStore, rewardBasedVideo and
        // interstitialAd stay null and the public methods that call them throw
        // NullReferenceException.
        if (googleplayStore)
        {
            MobileAds.SetiOSAppPauseOnBackground(true);
            MobileAds.Initialize(appID);
            Advertisement.Initialize(gameId);
            rewardBasedVideo = RewardBasedVideoAd.Instance;

            LoadVideoAD();
            RequestInterstitalAD();

            rewardBasedVideo.OnAdLoaded += VideoAd_OnAdLoaded;
            rewardBasedVideo.OnAdFailedToLoad += VideoAd_OnAdFailedToLoad;
            rewardBasedVideo.OnAdCompleted += VideoAd_OnAdCompleted;
            rewardBasedVideo.OnAdRewarded += VideoAd_OnAdRewarded;
            rewardBasedVideo.OnAdClosed += VideoAd_OnAdClosed;
            // After the ads are requested, the server time sets the reward button's first state.
            getTimeInServer();
        }
    }


    /// <summary>
    /// ShowBanner and HideBanner need bannerView, which only this method creates; the banner is
    /// loaded hidden.
    /// </summary>
    void RequestBanner() 
    {
        bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        HideBanner();
    }
    void RequestInterstitalAD() 
    {
        interstitialAd = new InterstitialAd(interstitalID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitialAd.LoadAd(request);
    }
    /// <summary>
    /// When no ad is loaded this call shows nothing and only starts a new load, so a later call can
    /// show it.
    /// </summary>
    public void ShowInterstitalAD()
    {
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

    public void LoadVideoAD()
    {
        // Skips the request while an ad is already loaded, so repeated calls don't reload it.
        if(!rewardBasedVideo.IsLoaded())
        {
            AdRequest request = new AdRequest.Builder().Build();
            rewardBasedVideo.LoadAd(request, videoRewardeID); 
        }
    }
    public void ShowVideoRewardedAD()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            LoadVideoAD();
        }
        Debug.Log("Video PLay Activeeeeeeeee");
    }

    void VideoAd_OnAdLoaded(object sender, System.EventArgs e)
    {
        Debug.Log("Video ADmob is Loaded");
    }

    void VideoAd_OnAdFailedToLoad(object sender,AdFailedToLoadEventArgs e)
    {
        Debug.Log("Video ADmob is Failed to Load");
    }

    void VideoAd_OnAdCompleted(object sender, System.EventArgs e)
    {
        Debug.Log("************************************************** Video ADmob is Completed ***********************************************");
    }

    void VideoAd_OnAdClosed(object sender, System.EventArgs e)
    {
        Debug.Log("Video ADmob is Closed");
    }

    /// <summary>
    /// Runs for every AdMob rewarded completion; ShowBackToMenuVideo sets backToMenuVideo so its
    /// rewards pay nothing, and AdmobRewardedVideoShow clears it.
    /// </summary>
    void VideoAd_OnAdRewarded(object sender, System.EventArgs e)
    {
        Debug.Log("************************************** Video ADmob is Rewarded ****************************************");
        if (!backToMenuVideo)
            gift();
    }

    public void ShowUnityVideoAd()
    {
        StartCoroutine(ShowAdVideoWhenReady());
    }
    /// <summary>
    /// Polls every quarter second until the non-rewarded placement is ready, with no time limit,
    /// then shows the "video" placement.
    /// </summary>
    IEnumerator ShowAdVideoWhenReady()
    {
        while (!Advertisement.IsReady(placementId))
            yield return new WaitForSeconds(0.25f);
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
    /// Waits the same way for the rewarded placement; once it is ready, nothing is shown here.
    /// </summary>
    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.IsReady(placementIdٍRewarded))
            yield return new WaitForSeconds(0.25f);
        if (Advertisement.IsReady())
        {
            
        }
    }

    public void AdmobRewardedVideoShow()
    {
        backToMenuVideo = false;
        ShowVideoRewardedAD();
    }
    public void UnityAdsRewardedShow()
    {
        ShowUnityAd();
    }


    /// <summary>
    /// Called once per second by InvokeRepeating. Example: 125 seconds left after the decrement
    /// gives min 2 and sec 5, shown as "2:5", with no zero padding. Once below zero it asks the
    /// server for the time again, which can re-enable the button, and stops its own repeating.
    /// </summary>
    void kamshodan()
    {
        secondsLeft--;
        if (secondsLeft >= 0)
        {
            int allMinutes = secondsLeft / 60;
            int h = allMinutes / 60;
            int min = allMinutes % 60;
            int sec = secondsLeft % 60;
            timeing.text = min + ":" + sec;
            timeing.gameObject.SetActive(true);
        }
        else
        {
            getTimeInServer();
            CancelInvoke("kamshodan");
        }

    }

    /// <summary>
    /// Expects the response body to be a whole number of seconds; int.Parse throws on anything
    /// else, ending the coroutine before the button changes.
    /// </summary>
    IEnumerator time(WWW timeRequest)
    {
        yield return timeRequest;
        if (timeRequest.error == null)
        {
            nowSeconds = int.Parse(timeRequest.text);
            // More than 600 seconds since the stored "timeVideo" (0 when never stored) ends the
            // cooldown.
            if (nowSeconds - PlayerPrefs.GetInt("timeVideo",0) > 600)
            {
                // The button is enabled when either network has a rewarded ad ready; otherwise it
                // stays disabled with no timer shown.
                if (Advertisement.IsReady(placementIdٍRewarded))
                {
                    ButtonShowVideo.interactable = true;
                    timeing.gameObject.SetActive(false);
                }
                else if (rewardBasedVideo.IsLoaded())
                {
                    ButtonShowVideo.interactable = true;
                    timeing.gameObject.SetActive(false);
                }
                else
                {
                    ButtonShowVideo.interactable = false;
                    timeing.gameObject.SetActive(false);
                }
            }
            else
            {
                ButtonShowVideo.interactable = false;
                timeing.gameObject.SetActive(true);
                // Example: server time 1000 and stored 700 give 300 elapsed, so the countdown
                // starts at 300.
                secondsLeft = nowSeconds - PlayerPrefs.GetInt("timeVideo");
                secondsLeft = 600 - secondsLeft;
                // Cancelling first keeps a second InvokeRepeating from running the countdown
                // twice.
                CancelInvoke("kamshodan");
                InvokeRepeating("kamshodan", 1.0f, 1.0f);
            }
        }
        else
        {
            // On a request error the button stays disabled with no timer until the next request.
            ButtonShowVideo.interactable = false;
            timeing.gameObject.SetActive(false);
        }
    }

    public void getTimeInServer()
    {
        WWW timeRequest = new WWW("http://time.example/time.php");
        StartCoroutine(time(timeRequest));
    }

    /// <summary>
    /// Uses the server time from the last request, not a fresh one; since "timeVideo" is set to
    /// nowSeconds first, the elapsed time below is 0 and the countdown restarts at 600.
    /// </summary>
    public void gift()
    {
        PlayerPrefs.SetInt("timeVideo", nowSeconds);
        giftMenu.SetActive(true);
        ButtonShowVideo.interactable = false;
        timeing.gameObject.SetActive(true);
        secondsLeft = nowSeconds - PlayerPrefs.GetInt("timeVideo");
        secondsLeft = 600 - secondsLeft;
        CancelInvoke("kamshodan");
        InvokeRepeating("kamshodan", 1.0f, 1.0f);
        // Adds 3000 to the obscured "coins" value and shows the amount in the gift menu.
        ObscuredInt giftCoins = 3000;
        ObscuredPrefs.SetInt("coins", ObscuredPrefs.GetInt("coins") + giftCoins);
        sumGift.text = giftCoins.ToString();
        // Schedules an Android notification through a Java plugin, passing the same 600 as the
        // countdown.
        AndroidJavaObject notificat = new AndroidJavaObject("com.zeljkosassets.notifications.Notifier");
        notificat.CallStatic("sendNotification", "FrontierBattle", "FrontierBattle", "Waiting time to see the video ended", 600);
    }
    public void okGift()
    {
        giftMenu.SetActive(false);
    }

    /// <summary>
    /// Tries sources in order: the Unity video placement, AdMob rewarded with the flag set so no
    /// gift is paid, then the interstitial; if none is ready nothing happens.
    /// </summary>
    public void ShowBackToMenuVideo()
    {
        if (Advertisement.IsReady(placementId))
        {
            ShowUnityVideoAd();
        }
        else if (rewardBasedVideo.IsLoaded())
        {
            backToMenuVideo = true;
            ShowVideoRewardedAD();
        }
        else if (interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
        }
    }
}
