// Stand-in of PlayFab's client models for the display name and the combined player info: the fields the game's code sets and reads.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    [Serializable]
    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }

    [Serializable]
    public class UpdateUserTitleDisplayNameResult
    {
        public string DisplayName;
    }

    /// <summary>
    /// The in-process server honours only GetPlayerProfile and GetUserVirtualCurrency; the real
    /// service also answers title data, inventory, account info, statistics and user data when they
    /// are asked for.
    /// </summary>
    [Serializable]
    public class GetPlayerCombinedInfoRequestParams
    {
        public bool GetTitleData;
        public bool GetUserInventory;
        public bool GetUserAccountInfo;
        public bool GetUserVirtualCurrency;
        public bool GetPlayerProfile;
        public bool GetPlayerStatistics;
        public bool GetUserData;
        public bool GetUserReadOnlyData;
    }

    [Serializable]
    public class GetPlayerCombinedInfoRequest
    {
        public string PlayFabId;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
    }

    [Serializable]
    public class GetPlayerCombinedInfoResult
    {
        public GetPlayerCombinedInfoResultPayload InfoResultPayload;
    }

    [Serializable]
    public class GetPlayerCombinedInfoResultPayload
    {
        public PlayerProfileModel PlayerProfile;
        public Dictionary<string, int> UserVirtualCurrency;
    }

    [Serializable]
    public class PlayerProfileModel
    {
        public string DisplayName;
        public string PlayerId;
    }
}
