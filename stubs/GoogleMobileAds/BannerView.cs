// Stand-in of the Google Mobile Ads banner: keeps whether it is loaded (not with no connection) and shown; draws nothing.
namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdSize size;
        private readonly AdPosition position;
        private bool loaded;
        private bool shown;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        // A loaded banner appears at once, as the real one does, until Hide is called.
        public void LoadAd(AdRequest request)
        {
            if (Network.Connection.Offline)
            {
                return;
            }
            loaded = true;
            shown = true;
        }

        public void Show()
        {
            if (loaded && !shown)
            {
                shown = true;
                UnityEngine.Debug.Log("[ads] banner " + size + " shown at " + position + " (" + adUnitId + ")");
            }
        }

        public void Hide()
        {
            shown = false;
        }
    }
}
