using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;
using UnityEngine.SocialPlatforms;

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>Client API for the player stats feature.</summary>
    public interface Stats
    {
        /// <summary>Asynchronously retrieve the Player's stats for this application.</summary>
        ///
        /// <remarks>
        /// Retrieves the Player's stats for this application.
        /// The age of the data retrieved by
        /// <see cref="Com.Google.Android.Gms.Common.Api.PendingResult{T}.setResultCallback(Com.Google.Android.Gms.Common.Api.ResultCallback{R})
        ///      ">Com.Google.Android.Gms.Common.Api.PendingResult&lt;T&gt;.setResultCallback(Com.Google.Android.Gms.Common.Api.ResultCallback&lt;R&gt;)
        ///      </see>
        ///      varies. Specifically, if <code>forceReload</code>
        /// is <code>false</code>, data age is up to an hour old. If <code>forceReload</code>
        /// is <code>true</code>, data age is up-to-date as of the current request.
        /// </remarks>
        /// <param name="apiClient">The GoogleApiClient to use.</param>
        /// <param name="forceReload">
        /// True if this method should fetch new data.
        /// If false, this method may fetch stale (cached) data.
        /// </param>
        /// <returns>
        /// The
        /// <see cref="Com.Google.Android.Gms.Common.Api.PendingResult{T}">Com.Google.Android.Gms.Common.Api.PendingResult&lt;T&gt;
        ///      </see>
        ///      representing the async
        /// call.
        /// </returns>
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient apiClient, bool forceReload);
    }
}
