// Stand-in of the Play Games sign-in service: sign-in answers at once as a local player (unless the
// start program or a test has set SignInRefused), achievements reported by a signed-in player are
// recorded, and saved games are kept in a file (SavedGame).
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform instance;

        // Set by the start program or a test: sign-in fails while true (no account on the device).
        public static bool SignInRefused;

        // Control API (the stand-in's own, for tests): a fresh device and account, with no platform, no signed-in player
        // and no saved games (the file is deleted), and sign-in allowed.
        public static void Reset()
        {
            System.IO.File.Delete(FileSavedGameClient.FilePath);
            if (instance != null && Social.Active == instance)
            {
                Social.Active = null;
            }
            instance = null;
            SignInRefused = false;
        }

        // Logs what the service does through Debug.Log.
        public static bool DebugLogEnabled { get; set; }

        private PlayGamesClientConfiguration configuration;
        private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        private readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        private readonly FileSavedGameClient savedGameClient;

        private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            this.configuration = configuration;
            savedGameClient = new FileSavedGameClient(user);
        }

        // The platform, made with the default configuration if InitializeInstance has not run.
        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build());
                }
                return instance;
            }
        }

        // Sets the configuration; a platform already made keeps its signed-in player.
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (instance == null)
            {
                instance = new PlayGamesPlatform(configuration);
            }
            else
            {
                instance.configuration = configuration;
            }
        }

        // Makes this platform the one behind Social.
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Log("activated");
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public ISavedGameClient SavedGame
        {
            get
            {
                if (!configuration.SavedGamesEnabled)
                {
                    throw new InvalidOperationException("Saved games are not enabled in the Play Games configuration.");
                }
                return savedGameClient;
            }
        }

        // Recorded (the highest progress is kept) and answered true for a signed-in player, else false.
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool recorded = user.authenticated;
            if (recorded)
            {
                double before;
                if (!achievements.TryGetValue(achievementID, out before) || progress > before)
                {
                    achievements[achievementID] = progress;
                }
            }
            Log("achievement " + achievementID + " progress " + progress + (recorded ? " recorded" : " refused: not signed in"));
            if (callback != null)
            {
                callback(recorded);
            }
        }

        internal static void Log(string message)
        {
            if (DebugLogEnabled)
            {
                Debug.Log("PlayGames: " + message);
            }
        }
    }
}
