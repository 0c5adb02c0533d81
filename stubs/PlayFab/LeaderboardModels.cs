// Stand-in of PlayFab's client models for statistics and leaderboards: the fields the game's code sets and reads.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    [Serializable]
    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
    }

    [Serializable]
    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics;
    }

    [Serializable]
    public class UpdatePlayerStatisticsResult
    {
    }

    [Serializable]
    public class PlayerProfileViewConstraints
    {
        public bool ShowDisplayName;
        public bool ShowStatistics;
    }

    [Serializable]
    public class GetLeaderboardRequest
    {
        public string StatisticName;
        // Null means the service's default of 10; at most 100.
        public int? MaxResultsCount;
        public PlayerProfileViewConstraints ProfileConstraints;
    }

    [Serializable]
    public class GetLeaderboardResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }

    [Serializable]
    public class GetLeaderboardAroundPlayerRequest
    {
        // Null or empty means the logged-in player.
        public string PlayFabId;
        public string StatisticName;
        public int? MaxResultsCount;
        public PlayerProfileViewConstraints ProfileConstraints;
    }

    [Serializable]
    public class GetLeaderboardAroundPlayerResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }

    [Serializable]
    public class PlayerLeaderboardEntry
    {
        public string DisplayName;
        public int StatValue;
        // 0-based: the first place is 0.
        public int Position;
    }
}
