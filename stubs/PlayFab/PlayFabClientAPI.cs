// Stand-in of the PlayFab client API: each call is sent to the in-process server (PlayFabServer) and answered through
// its success or its error callback when the server answers its pending calls (once a frame, as the real service
// answers on a later frame). Calls other than the logins answer an error when no player is logged in; with no
// connection (Network.Connection.Offline) every call answers a connection error.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;

namespace PlayFab
{
    /// <summary>
    /// Unlike the SDK, which throws a PlayFabException at once when a call that needs a login is
    /// made without one, each call here is queued and a missing login comes back through
    /// errorCallback on a later frame.
    /// </summary>
    public static class PlayFabClientAPI
    {
        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.LoginWithAndroidDeviceID(request), resultCallback, errorCallback);
        }

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.LoginWithCustomID(request), resultCallback, errorCallback);
        }

        public static void LoginWithEmailAddress(LoginWithEmailAddressRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.LoginWithEmailAddress(request), resultCallback, errorCallback);
        }

        /// <summary>
        /// The auth code serves here as a lasting key, so the same code always reaches the same
        /// account; a real Google auth code is used once, and the service matches the account by
        /// its Google id.
        /// </summary>
        public static void LoginWithGoogleAccount(LoginWithGoogleAccountRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.LoginWithGoogleAccount(request), resultCallback, errorCallback);
        }

        // customData and extraHeaders are passed by the game's code (as null) and not used by the in-process server.
        public static void LinkCustomID(LinkCustomIDRequest request, Action<LinkCustomIDResult> resultCallback, Action<PlayFabError> errorCallback, object customData, Dictionary<string, string> extraHeaders)
        {
            PlayFabServer.Call(() => PlayFabServer.LinkCustomID(request), resultCallback, errorCallback);
        }

        public static void AddUsernamePassword(AddUsernamePasswordRequest request, Action<AddUsernamePasswordResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.AddUsernamePassword(request), resultCallback, errorCallback);
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.UpdateUserTitleDisplayName(request), resultCallback, errorCallback);
        }

        public static void GetPlayerCombinedInfo(GetPlayerCombinedInfoRequest request, Action<GetPlayerCombinedInfoResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.GetPlayerCombinedInfo(request), resultCallback, errorCallback);
        }

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.UpdateUserData(request), resultCallback, errorCallback);
        }

        public static void AddUserVirtualCurrency(AddUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.AddUserVirtualCurrency(request), resultCallback, errorCallback);
        }

        public static void SubtractUserVirtualCurrency(SubtractUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.SubtractUserVirtualCurrency(request), resultCallback, errorCallback);
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.UpdatePlayerStatistics(request), resultCallback, errorCallback);
        }

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.GetLeaderboard(request), resultCallback, errorCallback);
        }

        public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request, Action<GetLeaderboardAroundPlayerResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.GetLeaderboardAroundPlayer(request), resultCallback, errorCallback);
        }

        public static void GetCatalogItems(GetCatalogItemsRequest request, Action<GetCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.GetCatalogItems(request), resultCallback, errorCallback);
        }

        public static void GetTitleNews(GetTitleNewsRequest request, Action<GetTitleNewsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabServer.Call(() => PlayFabServer.GetTitleNews(request), resultCallback, errorCallback);
        }
    }
}
