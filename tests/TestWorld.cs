// Every test starts from an empty engine, empty saved prefs and a fresh PlayFab stand-in; tests run one at a time
// (the engine is global). The game is started through the start program's own code, as `dotnet run --project start`.
using System;
using System.Collections.Generic;
using System.IO;
using GameStart;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class TestWorld : IDisposable
{
    /// <summary>The lines logged since the test began.</summary>
    protected readonly List<string> Log = new List<string>();

    protected TestWorld()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".json"));
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        PlayFab.PlayFabServer.Reset();
        Debug.Logged += Log.Add;
    }

    public void Dispose()
    {
        Debug.Logged -= Log.Add;
        EngineLoop.Reset();
    }

    /// <summary>Runs typed commands of the start program.</summary>
    protected static void Run(params string[] commands)
    {
        foreach (string c in commands) Commands.Run(c);
    }

    /// <summary>Starts the game and answers the sign-in question (No unless said), up to the hangar.</summary>
    protected static void ToHangar(bool signIn = false, bool offline = false)
    {
        Program.Boot(offline);
        Run("wait 3", signIn ? "click LoadFirstLevel.Yes" : "click LoadFirstLevel.No", "wait 6");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);
    }
}
