// Engine stand-in: the engine's own social platform, active until a plug-in replaces it. It has no
// account service behind it: its player never signs in and reports are refused.
using System;

namespace UnityEngine.SocialPlatforms
{
    public class Local : ISocialPlatform
    {
        private sealed class LocalUser : ILocalUser
        {
            public string id
            {
                get { return "0"; }
            }

            public string userName
            {
                get { return ""; }
            }

            public bool authenticated
            {
                get { return false; }
            }

            public void Authenticate(Action<bool> callback)
            {
                if (callback != null)
                {
                    callback(false);
                }
            }
        }

        private readonly LocalUser user = new LocalUser();

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Social: no signed-in player to report achievement " + achievementID + " for");
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}
