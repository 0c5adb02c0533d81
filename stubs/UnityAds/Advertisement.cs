// Stand-in of Unity Ads: once initialized (which needs a connection) every placement is ready, and
// showing one with options reports a finished view through the options' result callback.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = !Network.Connection.Offline;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            if (!initialized)
            {
                if (options != null && options.resultCallback != null)
                {
                    options.resultCallback(ShowResult.Failed);
                }
                return;
            }
            Debug.Log("[ads] Unity Ads placement '" + placementId + "' shown to the end");
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Finished);
            }
        }
    }
}
