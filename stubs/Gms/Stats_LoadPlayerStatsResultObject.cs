// Empty stand-in of the Google Play services player-stats result that the game's copied binding
// interfaces name but never use.
namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
