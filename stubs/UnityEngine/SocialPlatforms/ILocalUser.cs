// Engine stand-in: the signed-in player of a social platform.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }
        string userName { get; }
        bool authenticated { get; }

        // Signs the player in and answers whether it worked.
        void Authenticate(Action<bool> callback);
    }
}
