// Plays Unity's part for the game: starts the player loop at scene PreBoot and runs the typed-command console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameHost
{
    public const float FrameTime = 1f / 30f;

    /// <summary>Wires the engine to the scene table and loads the first scene.</summary>
    public static void Start(string scene = "PreBoot")
    {
        SceneManager.sceneBuilder = Scenes.Build;
        Resources.prefabProvider = Scenes.Prefab;
        AssetBundle.loader = Builder.LoadBundle;
        SceneManager.Load(scene);
    }

    /// <summary>Runs n frames, the first 10 seconds of them in real time (the servers keep real time), the rest at once.</summary>
    public static void Frames(int n)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (int i = 0; i < n && !Application.quitRequested; i++)
        {
            Engine.Frame(FrameTime);
            int ahead = (int)((i + 1) * FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (i < 300 && ahead > 0) Thread.Sleep(ahead);
        }
    }

    public static void Wait(float seconds) => Frames(Mathf.CeilToInt(seconds / FrameTime));

    /// <summary>Runs one console command; returns false on quit.</summary>
    public static bool Command(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return true;
        string[] parts = line.Split(new[] { ' ' }, 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        try
        {
            switch (parts[0])
            {
                case "frames": Frames(int.Parse(arg)); break;
                case "wait": Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
                case "show": Console.WriteLine(Show()); break;
                case "call": Print(Call(arg)); Frames(1); break;
                case "type": TypeText(arg); Frames(1); break;
                case "scene": SceneManager.LoadScene(arg); Frames(1); break;
                case "quit": return false;
                default: Console.WriteLine("commands: frames N | wait SECONDS | show | call Type.Method args | type Type.field TEXT | scene NAME | quit"); break;
            }
        }
        catch (Exception e) { Console.WriteLine("[Host] " + (e.InnerException ?? e).Message); }
        return !Application.quitRequested;
    }

    /// <summary>The scene name, every active text and input with its object path.</summary>
    public static string Show()
    {
        var lines = new List<string> { "scene: " + SceneManager.GetActiveScene().name };
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>())
            if (!string.IsNullOrEmpty(t.text)) lines.Add(PathOf(t.transform) + ": " + t.text);
        foreach (var l in UnityEngine.Object.FindObjectsOfType<UILabel>())
            if (!string.IsNullOrEmpty(l.text)) lines.Add(PathOf(l.transform) + ": " + l.text);
        foreach (var i in UnityEngine.Object.FindObjectsOfType<InputField>())
            lines.Add(PathOf(i.transform) + " [input]: " + i.text);
        return string.Join("\n", lines);
    }

    public static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    static Type GameType(string name) =>
        new[] { typeof(PreBoot).Assembly, typeof(UnityEngine.Object).Assembly }.Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
        ?? throw new ArgumentException("no type " + name);

    static Component Active(Type t) =>
        (Component)UnityEngine.Object.FindObjectOfType(t) ?? throw new ArgumentException("no active " + t.Name);

    /// <summary>call Type.Method args: what a button or UI event does, on the active object of that type.</summary>
    public static object Call(string spec)
    {
        string[] parts = spec.Split(' ');
        int dot = parts[0].LastIndexOf('.');
        // Type#N: the Nth active object of that type (e.g. Joystick#1, the first skill button's stick).
        string[] typeName = parts[0].Substring(0, dot).Split('#');
        Type t = GameType(typeName[0]);
        string name = parts[0].Substring(dot + 1);
        string[] args = parts.Skip(1).ToArray();
        MethodInfo m = t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length)
            ?? throw new ArgumentException("no method " + parts[0]);
        object target = m.IsStatic ? null : !typeof(Component).IsAssignableFrom(t) ? t.GetProperty("Instance").GetValue(null)
            : typeName.Length > 1 ? UnityEngine.Object.FindObjectsOfType(t)[int.Parse(typeName[1])] : Active(t);
        object[] values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType, target as Component)).ToArray();
        return m.Invoke(target, values);
    }

    /// <summary>What a called method returns, when it is a text or a number; for a transform, where it is.</summary>
    static void Print(object result)
    {
        if (result is string || result is ValueType) Console.WriteLine("= " + result);
        if (result is Transform t) Console.WriteLine("= " + t.position);
    }

    /// <summary>A pointer event is typed as its drag delta "dx,dy"; the pointer is that far from the target object on the screen.</summary>
    static object Convert(string s, Type t, Component target = null)
    {
        if (t == typeof(UnityEngine.EventSystems.PointerEventData))
        {
            float[] d = s.Split(',').Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Vector3 at = target != null ? target.transform.position : Vector3.zero;
            Vector2 position = new Vector2(Screen.width / 2f + at.x + d[0], Screen.height / 2f + at.y + d[1]);
            return new UnityEngine.EventSystems.PointerEventData { delta = new Vector2(d[0], d[1]), position = position };
        }
        return t.IsEnum ? Enum.Parse(t, s) : System.Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>type Type.field TEXT: sets the text of an input field the active object of that type holds.</summary>
    public static void TypeText(string spec)
    {
        string[] parts = spec.Split(new[] { ' ' }, 2);
        int dot = parts[0].LastIndexOf('.');
        Type t = GameType(parts[0].Substring(0, dot));
        Component c = Active(t);
        FieldInfo f = t.GetField(parts[0].Substring(dot + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
            ?? throw new ArgumentException("no field " + parts[0]);
        object input = f.GetValue(c);
        InputField field = input as InputField ?? (input as Component)?.GetComponent<InputField>() ?? (input as GameObject)?.GetComponent<InputField>();
        field.text = parts.Length > 1 ? parts[1] : "";
    }

    public static void Main()
    {
        Start();
        Frames(90);
        string line;
        while ((line = Console.ReadLine()) != null && Command(line)) { }
    }
}
