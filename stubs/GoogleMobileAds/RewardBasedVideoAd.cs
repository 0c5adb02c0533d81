// Stand-in of the Google Mobile Ads rewarded video: a load succeeds (with no connection it fails
// through OnAdFailedToLoad), and showing a loaded video reports a completed, rewarded and closed
// view through the events the game subscribed to.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

        private bool loaded;
        private bool loadNotReported;
        private EventHandler<EventArgs> onAdLoaded;

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

        // The game asks for a load before it subscribes, so a load that nobody heard is reported to
        // the first handler that subscribes afterwards (as the real SDK's later answer would be).
        public event EventHandler<EventArgs> OnAdLoaded
        {
            add
            {
                onAdLoaded += value;
                if (loadNotReported)
                {
                    loadNotReported = false;
                    value(this, EventArgs.Empty);
                }
            }
            remove
            {
                onAdLoaded -= value;
            }
        }

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdCompleted;
        public event EventHandler<EventArgs> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        private RewardBasedVideoAd()
        {
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            if (Network.Connection.Offline)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
                return;
            }
            loaded = true;
            if (onAdLoaded != null)
            {
                onAdLoaded(this, EventArgs.Empty);
            }
            else
            {
                loadNotReported = true;
            }
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            // A shown video is used up; the next one has to be loaded again.
            loaded = false;
            loadNotReported = false;
            UnityEngine.Debug.Log("[ads] rewarded video shown to the end");
            if (OnAdCompleted != null)
            {
                OnAdCompleted(this, EventArgs.Empty);
            }
            if (OnAdRewarded != null)
            {
                OnAdRewarded(this, EventArgs.Empty);
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }
}
