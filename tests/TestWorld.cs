// Every test starts from an empty engine, empty saved prefs, and fresh server, store and sign-in stand-ins, as a new
// process on a new device would; tests run one at a time (the engine is global). The game is started through the
// start program's own code, as `dotnet run --project start`, and driven with its commands.
using System;
using System.Collections.Generic;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using GameStart;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class TestWorld : IDisposable
{
    /// <summary>The lines logged since the test began.</summary>
    protected readonly List<string> Log = new List<string>();

    protected TestWorld()
    {
        foreach (string file in new[] { "PLAYERPREFS", "PLAYFAB", "PLAYGAMES" })
            Environment.SetEnvironmentVariable(file + "_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + file.ToLowerInvariant() + "-" + Environment.ProcessId + ".json"));
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Network.Connection.Offline = false;
        PlayFab.PlayFabServer.Reset();
        GooglePlayGames.PlayGamesPlatform.Reset();
        Billing.BillingStandIn.Reset();
        Scenes.Farsi = false;
        NewProcess();
        Debug.Logged += Log.Add;
    }

    public void Dispose()
    {
        Debug.Logged -= Log.Add;
        EngineLoop.Reset();
    }

    // The game's statics that a new process starts without (the others are objects gone with the scene).
    private static void NewProcess()
    {
        AccountInfo.instance = null;
        AccountInfo.connectToPlayfab = false;
        GameController.GameIsPaused = false;
        AndroidNative.Reset();
    }

    protected static GameDataManager Data => GameDataManager.Instance;

    protected static string TextOf(string name) => GameObject.Find(name)?.GetComponent<Text>().text;

    protected static bool Active(string name) => GameObject.Find(name) != null;

    /// <summary>Runs typed commands of the start program.</summary>
    protected static void Run(params string[] commands)
    {
        foreach (string c in commands) Commands.Run(c);
    }

    /// <summary>Starts the game and waits for the sign-in question (after the sponsor's fade). Unless fresh, a new save is
    /// then one whose first battle is played (FirstLunche as that battle leaves it), so the answer opens the hangar.</summary>
    protected static void ToQuestion(bool offline = false, bool fresh = false)
    {
        Program.Boot(offline);
        Run("wait 14");
        Assert.True(Active("SignInQuestionPanel"));
        if (!fresh && ObscuredPrefs.GetInt("FirstLunche") == 0) ObscuredPrefs.SetInt("FirstLunche", 1);
    }

    /// <summary>A tap on the sign-in question's Yes or No.</summary>
    protected static void Answer(bool yes) => Run(yes ? "click Yes" : "click No");

    /// <summary>Starts the game, answers the sign-in question (No unless said) and waits for the hangar.</summary>
    protected static void ToHangar(bool signIn = false, bool offline = false)
    {
        ToQuestion(offline);
        Answer(signIn);
        Run("wait 6");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);
    }

    /// <summary>The game started again, as a new process: the saved prefs, the servers and the device stay.</summary>
    protected static void Restart(bool offline = false)
    {
        EngineLoop.Reset();
        NewProcess();
        Program.Boot(offline);
    }

    /// <summary>Started again on a save that already holds the sign-in answer: no question, straight to the hangar.</summary>
    protected static void RestartToHangar(bool offline = false)
    {
        Restart(offline);
        Run("wait 16");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);
    }

    /// <summary>Back to the hangar, as a mission's end loads it.</summary>
    protected static void ReloadHangar()
    {
        SceneManager.LoadScene("MainMenu 1");
        Run("wait 1");
    }

    /// <summary>The state a finished mission leaves in GameDataManager, then the hangar with its counted summary.</summary>
    protected static void FinishMission(int coins, int xp, int score)
    {
        Data.endGameActive = true;
        Data.coinNow = coins;
        Data.xpGameNow = xp;
        Data.scorePlayerGame = score;
        ReloadHangar();
        Run("wait 6");
    }
}
