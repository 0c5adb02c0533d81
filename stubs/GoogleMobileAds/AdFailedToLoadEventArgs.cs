// Stand-in of the Google Mobile Ads load-failure event data (the game's handlers take it but read nothing).
namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
    }
}
