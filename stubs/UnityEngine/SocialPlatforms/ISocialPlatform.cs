// Engine stand-in: a social platform (sign-in and achievements), the type of Social.Active.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        // Reports progress (100 = done) on an achievement and answers whether it was recorded.
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }
}
