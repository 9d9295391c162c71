// The scene and prefab table: what each Unity scene file and prefab of the game holds.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    public static readonly Dictionary<string, Action<Builder>> table = new Dictionary<string, Action<Builder>>
    {
        ["PreBoot"] = s => s.Obj("PreBoot", typeof(PreBoot)),
        ["GameLaunch"] = s =>
        {
            s.Obj("GameLauncher", typeof(GameLauncher), typeof(AnalyticsWrapper), typeof(DataManager), typeof(HotManager));
            s.Obj("GameLauncher/TimerManager", typeof(TimerManager));
            s.Obj("UmengManager", typeof(UmengManager));
        },
        ["Login"] = s => { },
    };

    public static readonly Dictionary<string, Action<Builder>> prefabs = new Dictionary<string, Action<Builder>>
    {
    };

    public static void Build(string scene)
    {
        if (!table.TryGetValue(scene, out var build)) { Debug.LogError("[Host] no scene " + scene); return; }
        Make(build);
    }

    static List<GameObject> Make(Action<Builder> build)
    {
        var b = new Builder();
        Engine.BeginLoad();
        build(b);
        b.Fill();
        Engine.EndLoad(b.roots);
        return b.roots;
    }

    /// <summary>A prefab is kept as an inactive template; Instantiate copies it.</summary>
    public static GameObject Prefab(string path)
    {
        if (!prefabs.TryGetValue(path, out var build)) return null;
        var b = new Builder();
        Engine.BeginLoad();
        build(b);
        b.Fill();
        Engine.EndLoad(new GameObject[0]);
        Engine.MakeTemplate(b.roots[0]);
        return b.roots[0];
    }
}
