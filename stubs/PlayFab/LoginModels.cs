// Stand-in of PlayFab's client models for logging in and linking sign-in ids: the fields the game's code sets and reads.
using System;

namespace PlayFab.ClientModels
{
    [Serializable]
    public class LoginWithAndroidDeviceIDRequest
    {
        public string AndroidDeviceId;
        public bool CreateAccount;
    }

    [Serializable]
    public class LoginWithCustomIDRequest
    {
        public string TitleId;
        public string CustomId;
        public bool CreateAccount;
        /// <summary>
        /// The in-process server ignores TitleId and InfoRequestParameters; the real login answers
        /// the requested player info in LoginResult, which has no such field here.
        /// </summary>
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
    }

    [Serializable]
    public class LoginWithEmailAddressRequest
    {
        public string TitleId;
        public string Email;
        public string Password;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
    }

    [Serializable]
    public class LoginWithGoogleAccountRequest
    {
        public string TitleId;
        public string ServerAuthCode;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
        public bool CreateAccount;
    }

    [Serializable]
    public class LoginResult
    {
        public string PlayFabId;
        public string SessionTicket;
    }

    [Serializable]
    public class LinkCustomIDRequest
    {
        public string CustomId;
        public bool ForceLink;
    }

    [Serializable]
    public class LinkCustomIDResult
    {
    }

    [Serializable]
    public class AddUsernamePasswordRequest
    {
        public string Username;
        public string Email;
        public string Password;
    }

    [Serializable]
    public class AddUsernamePasswordResult
    {
    }
}
