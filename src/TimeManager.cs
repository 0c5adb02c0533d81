// The game's clock. The coroutine "getTime" asks the time server for the current Unix time (whole
// seconds, as plain text) through WWW; the clock then counts on from that answer with the engine's
// real time, so the time keeps moving between fetches. While the last fetch has failed (and before
// the first one succeeds) the game counts as having no connection. Callers start and stop the
// coroutine by its name ("getTime"), so it keeps that name.
using System.Collections;
using System.Globalization;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager sharedInstance;

    /// <summary>
    /// Address of the time server. Empty until the scene sets it (the start program points it at
    /// the local time server); with no address every fetch fails.
    /// </summary>
    public string timeServerUrl = "";

    private bool lastFetchFailed = true;
    private bool hasServerTime;
    private int serverSeconds;
    private float realtimeAtFetch;

    private void Awake()
    {
        // One clock for the whole session: the first one stays across scene loads.
        if (sharedInstance == null)
        {
            sharedInstance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (sharedInstance != this)
        {
            Destroy(this);
        }
    }

    private void Start()
    {
        StartCoroutine("getTime");
    }

    public IEnumerator getTime()
    {
        if (string.IsNullOrEmpty(timeServerUrl))
        {
            lastFetchFailed = true;
            Debug.Log("TimeManager: no time server address is set");
            yield break;
        }

        WWW www = null;
        try
        {
            www = new WWW(timeServerUrl);
        }
        catch (System.Exception e)
        {
            Debug.Log("TimeManager: the time server address cannot be used: " + e.Message);
        }
        if (www == null)
        {
            lastFetchFailed = true;
            yield break;
        }
        yield return www;

        int seconds;
        if (string.IsNullOrEmpty(www.error)
            && int.TryParse(www.text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out seconds))
        {
            serverSeconds = seconds;
            realtimeAtFetch = Time.realtimeSinceStartup;
            hasServerTime = true;
            lastFetchFailed = false;
        }
        else
        {
            lastFetchFailed = true;
            Debug.Log("TimeManager: no answer from the time server: " + (www.error ?? "'" + www.text + "'"));
        }
    }

    public bool NoInternetConnection()
    {
        return lastFetchFailed;
    }

    /// <summary>
    /// The current Unix time in seconds: the last server answer plus the real time since it came.
    /// 0 while no answer has come yet.
    /// </summary>
    public int getCurrentTimeNowSeconds()
    {
        if (!hasServerTime)
        {
            return 0;
        }
        return serverSeconds + (int)(Time.realtimeSinceStartup - realtimeAtFetch);
    }

    /// <summary>
    /// The current day: whole days since 1 January 1970.
    /// </summary>
    public int getCurrentDateNow()
    {
        return getCurrentTimeNowSeconds() / 86400;
    }
}
