using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;
using UnityEngine.SocialPlatforms;


namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>Data for a player's stats.</summary>
    ///
    /// <remarks>
    /// Data for a player's stats. Instances are obtained via
    /// <see cref="Stats.loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient, bool)
    ///      ">Stats.loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient, bool)
    ///      </see>
    ///      .
    /// </remarks>
    public interface PlayerStats
    {
        /// <summary>The player's Average Session Length</summary>
        float getAverageSessionLength();

        /// <summary>The player's Churn Probability</summary>
        float getChurnProbability();

        /// <summary>The player's number of days since last played</summary>
        int getDaysSinceLastPlayed();

        /// <summary>The player's number of in-app purchases</summary>
        int getNumberOfPurchases();

        /// <summary>The player's number of sessions</summary>
        int getNumberOfSessions();

        /// <summary>The player's Session Percentile</summary>
        float getSessionPercentile();

        /// <summary>The player's Spend Percentile</summary>
        float getSpendPercentile();

        /// <summary>Get the Spent Probability for the player</summary>
        float getSpendProbability();

        /// <summary>Get the probability for the player as a High Spender</summary>
        float getHighSpenderProbability();

        /// <summary>Get the player's total spend in the next 28 days</summary>
        float getTotalSpendNext28Days();
    }
}
