using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;
using UnityEngine.SocialPlatforms;

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>Result delivered from the LoadPlayerStats API call.</summary>
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {
        /// <summary>Get the <code>PlayerStats</code> instance containing the retrieved data.</summary>
        /// <remarks>
        /// Get the
        /// <code>PlayerStats</code>
        /// instance containing the retrieved data. Data will be null if getStatus().isSuccess() is false.
        /// </remarks>
        Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
    }
}
