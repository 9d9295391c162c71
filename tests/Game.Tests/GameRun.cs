using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh in the host, with its own empty persistent data, and records the log.</summary>
public class GameRun : IDisposable
{
    public readonly List<string> log = new List<string>();
    readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    public GameRun(string scene = "PreBoot", int frames = 90)
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        PlayerPrefs.Reload();
        Engine.Reset();
        Debug.output = (t, m) => log.Add(t == LogType.Log ? m : t + ": " + m);
        GameHost.Start(scene);
        GameHost.Frames(frames);
    }

    public string Log => string.Join("\n", log);

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(dataDir, true);
    }
}
