// Every test starts from an empty engine and empty saved prefs; tests run one at a time (the engine is global).
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class TestWorld : IDisposable
{
    protected TestWorld()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-prefs.json"));
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    public void Dispose() => EngineLoop.Reset();
}
