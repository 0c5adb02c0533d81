// The game's analytics hook: starts the analytics service once per session (after sign-in or the
// backend login, whichever comes first) and reports the two invite buttons of the hangar as
// analytics events.
using Firebase.Analytics;
using UnityEngine;

public class FireBaseAnalyticsFun : MonoBehaviour
{
    public static FireBaseAnalyticsFun instance;

    private bool started;

    private void Awake()
    {
        // One for the whole session: the first one stays across scene loads.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// Called from every sign-in path; only the first call starts the service.
    /// </summary>
    public void StartFireBaseSDK()
    {
        if (started)
        {
            return;
        }
        started = true;
        FirebaseAnalytics.LogEvent("app_start");
    }

    public void sendinviteMassageNew()
    {
        FirebaseAnalytics.LogEvent("invite", new Parameter(FirebaseAnalytics.ParameterItemName, "INVITE_NEW"));
    }

    public void SendMassageInvite()
    {
        FirebaseAnalytics.LogEvent("invite", new Parameter(FirebaseAnalytics.ParameterItemName, "INVITE"));
    }
}
