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

    public readonly GameServer.Server server;

    public GameRun(string scene = "PreBoot", int frames = 10, bool withServer = true, Action<GameServer.Server> setup = null, Action seed = null)
    {
        if (withServer)
        {
            server = new GameServer.Server(8421) { log = false };
            setup?.Invoke(server);
            server.Start();
        }
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        PlayerPrefs.Reload();
        seed?.Invoke();
        typeof(PlayerData).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        Engine.Reset();
        Debug.output = (t, m) => log.Add(t == LogType.Log ? m : t + ": " + m);
        GameHost.Start(scene);
        if (scene == "PreBoot") Until(() => Scene != "PreBoot" && Scene != "GameLaunch", 10);
        GameHost.Frames(frames);
    }

    public string Log => string.Join("\n", log);

    /// <summary>Runs frames until the condition holds (at most the given game seconds).</summary>
    public bool Until(Func<bool> done, float seconds = 5)
    {
        for (int i = 0; i < seconds * 30 && !done(); i++) GameHost.Frames(1);
        return done();
    }

    /// <summary>A player with a role, logged in from the saved login, in the Title scene.</summary>
    public static GameRun InTitle(bool guideFinished = true, Action<GameServer.Server> setup = null)
    {
        var run = new GameRun(setup: s => { s.CreateRole(s.CreateAccount("ann@example.com", "pass12"), "Annie"); setup?.Invoke(s); }, seed: () =>
        {
            PlayerPrefs.SetString("LastLoginInfo", "{\"username\":\"ann@example.com\",\"password\":\"pass12\",\"loginMethod\":\"Account_EvroLio_UI\"}");
            if (guideFinished) PlayerPrefs.SetInt("guide_finish", 1);
        });
        Assert.True(run.Until(() => run.Scene == "Title"));
        GameHost.Frames(5);
        return run;
    }

    /// <summary>A player in the Title scene who pressed Play, once the match has begun in the Map scene.</summary>
    public static GameRun InMatch(Action<GameServer.Server> setup = null)
    {
        var run = InTitle(setup: s => { s.matchWillTime = 1; setup?.Invoke(s); });
        run.Play();
        return run;
    }

    /// <summary>Play from Title until the match has begun in the Map scene.</summary>
    public void Play()
    {
        Call("UITitle.PlayGameOnClick");
        Assert.True(Until(() => Scene == "Map" && GameMain.Instance != null && GameMain.Instance.localPlayerActor != null, 10));
        GameHost.Frames(2);
    }

    public GameServer.Role Role => server.accounts["ann@example.com"].role;

    /// <summary>Calls what a button does, as the host's console would.</summary>
    public void Call(string spec) => GameHost.Call(spec);
    public void Type(string spec) => GameHost.TypeText(spec);
    public string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    public string Shown => GameHost.Show();

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    public void Dispose()
    {
        SocketManager.Instance.Close();
        server?.Stop();
        Engine.Reset();
        Directory.Delete(dataDir, true);
    }
}
