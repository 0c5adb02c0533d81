// Stand-in of the Play Games sign-in service's player: Authenticate answers at once, signed in as a
// local player unless PlayGamesPlatform.SignInRefused is set; with no connection the service cannot
// be reached and sign-in fails.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        private bool signedIn;

        public string id
        {
            get { return signedIn ? "local-player-1" : "0"; }
        }

        public string userName
        {
            get { return signedIn ? "LocalPlayer" : ""; }
        }

        public bool authenticated
        {
            get { return signedIn; }
        }

        public void Authenticate(Action<bool> callback)
        {
            // A player already signed in stays signed in while the service can be reached.
            if (Network.Connection.Offline)
            {
                signedIn = false;
            }
            else if (!signedIn && !PlayGamesPlatform.SignInRefused)
            {
                signedIn = true;
            }
            PlayGamesPlatform.Log(signedIn ? "signed in as " + userName + " (" + id + ")"
                : Network.Connection.Offline ? "sign-in failed: no connection" : "sign-in refused");
            if (callback != null)
            {
                callback(signedIn);
            }
        }
    }
}
