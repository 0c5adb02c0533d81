// Stand-in of the Tapligh ad SDK: once initialized every load succeeds with a fresh token (with no
// connection it reports NO_INTERNET_ACCSSES), and showing a loaded ad reports a complete view
// through the listeners the game set. Tokens are kept, so VerifyToken answers from what happened
// to them.
//
// The listeners that carry AdResult, LoadErrorStatus and TokenResult are typed as plain delegates:
// those enums are declared in the game's own code, which this library cannot name. The value to
// report is looked up by name in the enum type of the listener's parameter.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

public class TaplighInterface
{
    private enum TokenState
    {
        Loaded,
        Viewed,
        Verified
    }

    private static readonly TaplighInterface instance = new TaplighInterface();

    private bool initialized;
    private bool testEnabled;
    // Unit code -> token of the ad loaded for it and not shown yet.
    private readonly Dictionary<string, string> loadedAds = new Dictionary<string, string>();
    private readonly Dictionary<string, TokenState> tokens = new Dictionary<string, TokenState>();

    public static TaplighInterface Instance
    {
        get { return instance; }
    }

    // void (AdResult result, string token)
    public Delegate OnAdListener { get; set; }

    // void (string reward)
    public Action<string> OnRewardReadyListener { get; set; }

    // void (string unitCode, string token)
    public Action<string, string> OnLoadReadyListener { get; set; }

    // void (string unitCode, LoadErrorStatus error)
    public Delegate OnLoadErrorListener { get; set; }

    // void (TokenResult result)
    public Delegate OnTokenVerifyFinishedListener { get; set; }

    private TaplighInterface()
    {
    }

    public void InitializeTapligh(string token)
    {
        initialized = true;
    }

    public bool IsInitializeDone()
    {
        return initialized;
    }

    public void SetTestEnable(bool enable)
    {
        testEnabled = enable;
    }

    public string GetTaplighVersion()
    {
        return "stand-in";
    }

    public void LoadAd(string unitCode)
    {
        if (!initialized)
        {
            Report(OnLoadErrorListener, unitCode, "INTERNAL_ERROR");
            return;
        }
        if (Network.Connection.Offline)
        {
            Report(OnLoadErrorListener, unitCode, "NO_INTERNET_ACCSSES");
            return;
        }
        string token = Guid.NewGuid().ToString("N");
        loadedAds[unitCode] = token;
        tokens[token] = TokenState.Loaded;
        if (OnLoadReadyListener != null)
        {
            OnLoadReadyListener(unitCode, token);
        }
    }

    public void ShowAd(string unitCode)
    {
        string token;
        if (!loadedAds.TryGetValue(unitCode, out token))
        {
            Report(OnAdListener, "NO_AD_READY", string.Empty);
            return;
        }
        loadedAds.Remove(unitCode);
        tokens[token] = TokenState.Viewed;
        UnityEngine.Debug.Log("[ads] Tapligh ad '" + unitCode + "' viewed completely" + (testEnabled ? " (test mode)" : ""));
        Report(OnAdListener, "AD_VIEWED_COMPLETELY", token);
    }

    // A token of a completely viewed ad verifies once; a token whose ad was not shown is unused.
    public void VerifyToken(string token)
    {
        TokenState state;
        string result;
        if (token == null || !tokens.TryGetValue(token, out state))
        {
            result = "TOKEN_NOT_FOUND";
        }
        else if (state == TokenState.Loaded)
        {
            result = "NOT_USED";
        }
        else if (state == TokenState.Viewed)
        {
            tokens[token] = TokenState.Verified;
            result = "SUCCESS";
        }
        else
        {
            result = "TOKEN_EXPIRED";
        }
        Report(OnTokenVerifyFinishedListener, result);
    }

    // Calls the listener; each argument that is a name standing for an enum parameter is turned
    // into that enum's value.
    private static void Report(Delegate listener, params string[] values)
    {
        if (listener == null)
        {
            return;
        }
        ParameterInfo[] parameters = listener.GetType().GetMethod("Invoke").GetParameters();
        object[] args = new object[parameters.Length];
        for (int i = 0; i < parameters.Length; i++)
        {
            Type type = parameters[i].ParameterType;
            args[i] = type.IsEnum ? Enum.Parse(type, values[i]) : values[i];
        }
        try
        {
            listener.DynamicInvoke(args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }
}
