using System;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

public class PlayFabAuthService
{

    #region Context

    public String Email;
    public String Username;
    public String Password;
    public String AuthTicket;
    public Boolean ForceLink;
    public GetPlayerCombinedInfoRequestParams InfoRequestParams;

    private static String _playFabId;
    private static String _sessionTicket;

    private static PlayFabAuthService _instance;

    private const String _LoginRememberKey = "PlayFabLoginRemember";
    private const String _PlayFabRememberMeIdKey = "PlayFabIdPassGuid";
    private const String _PlayFabAuthTypeKey = "PlayFabAuthType";


    public static String PlayFabId { get { return _playFabId; } }
    public static String SessionTicket { get { return _sessionTicket; } }

    public static PlayFabAuthService Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PlayFabAuthService();
            }
            return _instance;
        }
    }

    public PlayFabAuthService()
    {
        _instance = this;
    }

    #endregion Context

    #region Public API

    public Boolean RememberMe
    {
        get
        {
            return PlayerPrefs.GetInt(_LoginRememberKey, 0) == 0 ? false : true;
        }
        set
        {
            PlayerPrefs.SetInt(_LoginRememberKey, value ? 1 : 0);
        }
    }

    public Authtypes AuthType
    {
        get
        {
            return (Authtypes)PlayerPrefs.GetInt(_PlayFabAuthTypeKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_PlayFabAuthTypeKey, (int)value);
        }
    }

    private String RememberMeId
    {
        get
        {
            return PlayerPrefs.GetString(_PlayFabRememberMeIdKey, String.Empty);
        }
        set
        {
            String id = String.IsNullOrEmpty(value) ? System.Guid.NewGuid().ToString() : value;
            PlayerPrefs.SetString(_PlayFabRememberMeIdKey, id);
        }
    }

    public void ClearRememberMe()
    {
        PlayerPrefs.DeleteKey(_LoginRememberKey);
        PlayerPrefs.DeleteKey(_PlayFabRememberMeIdKey);
    }

    public void Authenticate(Authtypes authType)
    {
        AuthType = authType;
        Authenticate();
    }

    public void Authenticate()
    {
        var authType = AuthType;
        Debug.Log(authType);
        switch (authType)
        {
            case Authtypes.None:
                {
                    if (OnDisplayAuthentication != null) OnDisplayAuthentication();
                    break;
                }
            case Authtypes.Silent:
                {
                    SilentlyAuthenticate();
                    break;
                }
            case Authtypes.EmailAndPassword:
                {
                    AuthenticateEmailPassword();
                    break;
                }
            case Authtypes.RegisterPlayFabAccount:
                {
                    AddAccountAndPassword();
                    break;
                }
			case Authtypes.Steam:
			{
				AuthenticateSteam();
				break;
			}
			case Authtypes.Facebook:
			{
				AuthenticateFacebook();
				break;
			}
			case Authtypes.Google:
			{
				AuthenticateGooglePlayGames();
				break;
			}
        }
    }

    #endregion Public API

    #region Privates

    private void AuthenticateEmailPassword()
    {
        if (RememberMe && !String.IsNullOrEmpty(RememberMeId))
        {
            var requestr = new LoginWithCustomIDRequest
            {
                TitleId = PlayFabSettings.TitleId,
                CustomId = RememberMeId,
                CreateAccount = true,
                InfoRequestParameters = InfoRequestParams
            };

            PlayFabClientAPI.LoginWithCustomID(requestr,
                (result) =>
                {
                    _playFabId = result.PlayFabId;
                    _sessionTicket = result.SessionTicket;
                    if (OnLoginSuccess != null)
                        OnLoginSuccess(result);
                },
                (error) =>
                {
                    if (OnPlayFabError != null)
                        OnPlayFabError(error);
                });
            return;
        }
        else if (!RememberMe && String.IsNullOrEmpty(Email) && String.IsNullOrEmpty(Password))
        {
            if (OnDisplayAuthentication != null) OnDisplayAuthentication();
            return;
        }

        var request = new LoginWithEmailAddressRequest
        {
            TitleId = PlayFabSettings.TitleId,
            Email = Email,
            Password = Password,
            InfoRequestParameters = InfoRequestParams

        };

        PlayFabClientAPI.LoginWithEmailAddress(request, (result) =>
        {
            _playFabId = result.PlayFabId;
            _sessionTicket = result.SessionTicket;

            if (RememberMe)
            {
                var persistantId = System.Guid.NewGuid().ToString();
                RememberMeId = persistantId;
                AuthType = Authtypes.EmailAndPassword;
                PlayFabClientAPI.LinkCustomID(new LinkCustomIDRequest { CustomId = RememberMeId, ForceLink = ForceLink },
                    null,
                    null,
                    null,
                    null);
            }

            if (OnLoginSuccess != null)
                OnLoginSuccess(result);
        },
        (error) =>
        {
            if (OnPlayFabError != null)
                OnPlayFabError(error);
        });
    }

    private void AddAccountAndPassword()
    {
        SilentlyAuthenticate((result) =>
        {
            if (result == null)
            {
                if (OnPlayFabError != null)
                    OnPlayFabError(new PlayFabError
                    {
                        Error = PlayFabErrorCode.UnknownError,
                        ErrorMessage = "Silent Authentication by Device failed"
                    });
                return;
            }

            var requestAccount = new AddUsernamePasswordRequest
            {
                Username = !String.IsNullOrEmpty(Username) ? Username : result.PlayFabId,
                Email = Email,
                Password = Password
            };

            PlayFabClientAPI.AddUsernamePassword(requestAccount, (addResult) =>
            {
                if (OnLoginSuccess != null)
                {
                    _playFabId = result.PlayFabId;
                    _sessionTicket = result.SessionTicket;
                    if (RememberMe)
                    {
                        var persistantId = System.Guid.NewGuid().ToString();
                        RememberMeId = persistantId;
                        PlayFabClientAPI.LinkCustomID(new LinkCustomIDRequest { CustomId = RememberMeId, ForceLink = ForceLink },
                            null,
                            null,
                            null,
                            null);
                    }
                    AuthType = Authtypes.EmailAndPassword;
                    OnLoginSuccess(result);
                }
            },
            (error) =>
            {
                if (OnPlayFabError != null)
                    OnPlayFabError(error);
            });

        });
    }

    private void AuthenticateFacebook()
    {

    }

    private void AuthenticateGooglePlayGames()
    {
        var request = new LoginWithGoogleAccountRequest
        { TitleId = PlayFabSettings.TitleId,
            ServerAuthCode = AuthTicket,
            InfoRequestParameters = InfoRequestParams,
            CreateAccount = true
        };

        PlayFabClientAPI.LoginWithGoogleAccount(request,
    (result) =>
    {
        _playFabId = result.PlayFabId;
        _sessionTicket = result.SessionTicket;
        if (OnLoginSuccess != null)
            OnLoginSuccess(result);
    },
    (error) =>
    {
        if (OnPlayFabError != null)
            OnPlayFabError(error);
    });
    }

    private void AuthenticateSteam()
    {

    }

    private void SilentlyAuthenticate(Action<LoginResult> callback = null)
    {
#if UNITY_ANDROID && !UNITY_EDITOR
      AndroidJavaClass clsUnity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject objActivity = clsUnity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject objResolver = objActivity.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaClass clsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
        string Android_ID = clsSecure.CallStatic<string>("getString", objResolver, "android_id");

        PlayFabClientAPI.LoginWithAndroidDeviceID(
            new LoginWithAndroidDeviceIDRequest
            {
               TitleId = PlayFabSettings.TitleId,
               AndroidDevice = SystemInfo.deviceModel,
               OS = SystemInfo.operatingSystem,
               AndroidDeviceId = Android_ID,
               CreateAccount = true,
               InfoRequestParameters = InfoRequestParams
           },
            (result) =>
            {
                _playFabId = result.PlayFabId;
                _sessionTicket = result.SessionTicket;
                if (callback == null && OnLoginSuccess != null)
                    OnLoginSuccess(result);
                else if (callback != null)
                    callback(result);
            },
            (error) =>
            {
                if (callback == null && OnPlayFabError != null)
                    OnPlayFabError(error);
                else
                {
                    if (callback != null)
                        callback(null);
                    Debug.LogError(error.GenerateErrorReport());
                }
            });
#endif
    }

    public void UnlinkSilentAuth()
    {
#if UNITY_ANDROID
        SilentlyAuthenticate((result) =>
        {
        AndroidJavaClass clsUnity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject objActivity = clsUnity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject objResolver = objActivity.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaClass clsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
        string Android_ID = clsSecure.CallStatic<string>("getString", objResolver, "android_id");
            PlayFabClientAPI.UnlinkAndroidDeviceID(new UnlinkAndroidDeviceIDRequest { AndroidDeviceId = Android_ID },
               null,
               null,
               null,
               null);
        });

#endif
    }

    #endregion Privates

    #region Events

    public delegate void DisplayAuthenticationEvent();

    public delegate void LoginSuccessEvent(LoginResult success);

    public delegate void PlayFabErrorEvent(PlayFabError error);

    public static event DisplayAuthenticationEvent OnDisplayAuthentication;

    public static event LoginSuccessEvent OnLoginSuccess;

    public static event PlayFabErrorEvent OnPlayFabError;

    #endregion Events
}
