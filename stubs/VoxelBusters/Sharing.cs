// Stand-in of the native sharing binding: prints the share that the device would offer and
// answers the caller's completion with a finished share.
using System;

namespace VoxelBusters.NativePlugins
{
    public class Sharing
    {
        public void ShowView(ShareView view, Action<eShareResult> onCompletion)
        {
            UnityEngine.Debug.Log("[share] " + view.Describe());
            if (onCompletion != null)
            {
                onCompletion(eShareResult.FINISHED);
            }
        }
    }

    public enum eShareResult
    {
        FINISHED
    }
}
