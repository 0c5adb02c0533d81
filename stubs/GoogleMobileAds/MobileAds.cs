// Stand-in of the Google Mobile Ads SDK entry point: there is no ad network here, so start-up has
// nothing to do; the ad objects load on their own.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }

        public static void SetiOSAppPauseOnBackground(bool pause)
        {
        }
    }
}
