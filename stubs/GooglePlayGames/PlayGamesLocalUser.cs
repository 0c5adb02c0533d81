// Stand-in of the Play Games sign-in service's player: Authenticate answers at once, signed in as a
// local player unless PlayGamesPlatform.SignInRefused is set.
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
            // A player already signed in stays signed in.
            if (!signedIn && !PlayGamesPlatform.SignInRefused)
            {
                signedIn = true;
            }
            PlayGamesPlatform.Log(signedIn ? "signed in as " + userName + " (" + id + ")" : "sign-in refused");
            if (callback != null)
            {
                callback(signedIn);
            }
        }
    }
}
