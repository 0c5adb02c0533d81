// Stand-in of Unity Ads: once initialized every placement is ready, and showing one with options
// reports a finished view through the options' result callback.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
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
