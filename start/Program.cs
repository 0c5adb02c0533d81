// The start program: registers the scenes, starts the time server stand-in, loads "LoadingFirst" and runs the frame
// loop on the commands typed on standard input (see README). Options: --offline (no server can be reached: no time
// server, and the PlayFab, sign-in and ad stand-ins answer as unreachable), --no-google (Google sign-in fails),
// --farsi (the Farsi build).
using System;
using System.Linq;
using UnityEngine;

namespace GameStart
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool offline = args.Contains("--offline");
            // No Google account on the device: every Google sign-in fails (the retry dialog's path).
            GooglePlayGames.PlayGamesPlatform.SignInRefused = args.Contains("--no-google");
            Scenes.Farsi = args.Contains("--farsi");
            Boot(offline);
            string line;
            while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                try
                {
                    Commands.Run(line);
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidOperationException)
                {
                    Console.WriteLine("? " + e.Message);
                }
            }
            timeServer?.Stop();
            return 0;
        }

        private static TimeServer.TimeServerStandIn timeServer;

        /// <summary>A launch: the server stand-in reads its file again, the scenes are registered, the time server
        /// started (unless offline, when no server can be reached) and the boot scene loaded.</summary>
        public static void Boot(bool offline)
        {
            PlayFab.PlayFabServer.Reload();
            Network.Connection.Offline = offline;
            if (!offline && timeServer == null)
            {
                timeServer = new TimeServer.TimeServerStandIn();
                timeServer.Start(0);
            }
            Scenes.Register(offline ? null : timeServer.Url);
            EngineLoop.LoadSceneNow("LoadingFirst");
        }
    }
}
