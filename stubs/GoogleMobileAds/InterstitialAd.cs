// Stand-in of the Google Mobile Ads interstitial: a load succeeds unless there is no connection; showing a loaded ad
// uses it up.
namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = !Network.Connection.Offline;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            UnityEngine.Debug.Log("[ads] interstitial shown (" + adUnitId + ")");
        }
    }
}
