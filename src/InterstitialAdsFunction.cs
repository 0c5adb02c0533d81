// The hangar's interstitial ad, loaded for the exit prompt; when the player answers "no" to the
// exit dialog, DestroyInterisial drops it.
using GoogleMobileAds.Api;
using UnityEngine;

public class InterstitialAdsFunction : MonoBehaviour
{
    public static InterstitialAdsFunction instance;

    public string interstitialUnitId = "";

    private InterstitialAd interstitial;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        interstitial = new InterstitialAd(interstitialUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void DestroyInterisial()
    {
        interstitial = null;
        Debug.Log("Interstitial dropped");
    }
}
