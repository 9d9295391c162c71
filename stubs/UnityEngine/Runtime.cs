// Stand-in for Unity's runtime services: Time, Application, Screen, Debug, PlayerPrefs, Resources, assets, WWW, scenes, input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        static float levelLoadTime;
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
        public static float timeSinceLevelLoad => time - levelLoadTime;
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt; unscaledTime += dt;
            deltaTime = dt * timeScale; time += deltaTime;
            frameCount++;
        }
        internal static void LevelLoaded() => levelLoadTime = time;
        internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = levelLoadTime = 0; timeScale = 1; frameCount = 0; }
    }

    public enum SystemLanguage { Arabic = 1, Chinese = 6, English = 10, French = 14, Indonesian = 20, Italian = 21, Portuguese = 28, Russian = 30, Spanish = 34, Thai = 36, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    /// <summary>Settings (environment): GAME_ROOT (repo root holding Assets/), GAME_DATA_DIR (persistent data, default PersistentData/ in the repo), GAME_LANGUAGE (a SystemLanguage name, default English).</summary>
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        static LogCallback registered;
        public static void RegisterLogCallback(LogCallback cb) { registered = cb; }
        internal static void Log(string msg, string stack, LogType type)
        {
            registered?.Invoke(msg, stack, type);
        }

        public static string RootPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("GAME_ROOT");
                if (!string.IsNullOrEmpty(env)) return Path.GetFullPath(env);
                foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (File.Exists(Path.Combine(d.FullName, "Game.csproj"))) return d.FullName;
                return Directory.GetCurrentDirectory();
            }
        }
        public static string dataPath => Path.Combine(RootPath, "Assets");
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                dir = string.IsNullOrEmpty(dir) ? Path.Combine(RootPath, "PersistentData") : dir;
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static int targetFrameRate = -1;
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(Environment.GetEnvironmentVariable("GAME_LANGUAGE"), out SystemLanguage l) ? l : SystemLanguage.English;

        public static bool quitRequested { get; internal set; }
        /// <summary>
        /// Only sets quitRequested and logs a line; it does not stop anything, whereas Unity's Quit
        /// shuts down the player.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("[Application] Quit");
        }
        /// <summary>
        /// Only logs the address; Unity opens it in the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("[Application] OpenURL " + url);
    }


    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable fields in this stub; Unity's Screen.width and height are read-only and
        /// report the real window or display size.
        /// </summary>
        public static int width = 1136;
        public static int height = 640;
        public static int sleepTimeout;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.GetEnvironmentVariable("GAME_DEVICE_ID") ?? "device-" + Environment.MachineName;
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogWarning(object message) => Write(message, LogType.Warning);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogException(Exception e) => Write(e?.ToString(), LogType.Exception);

        /// <summary>Where log lines go (the host prints them; tests may capture them).</summary>
        public static Action<LogType, string> output = (t, m) => Console.WriteLine(t == LogType.Log ? m : t + ": " + m);

        static void Write(object message, LogType type)
        {
            string m = message?.ToString() ?? "Null";
            output?.Invoke(type, m);
            Application.Log(m, "", type);
        }
    }

    /// <summary>Kept in PlayerPrefs.json under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                    data = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                return data;
            }
        }
        /// <summary>
        /// Each Set writes the whole JSON file at once; Unity keeps changes in memory until Save or
        /// a normal quit.
        /// </summary>
        static void Set(string key, string v) { Data[key] = v; Save(); }
        static string Get(string key, string prefix) => Data.TryGetValue(key, out var v) && v.StartsWith(prefix) ? v.Substring(2) : null;
        public static void SetString(string key, string value) => Set(key, "s:" + value);
        public static void SetInt(string key, int value) => Set(key, "i:" + value);
        public static string GetString(string key, string def = "") => Get(key, "s:") ?? def;
        public static int GetInt(string key, int def = 0) => int.TryParse(Get(key, "i:"), out int v) ? v : def;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
        public static void DeleteAll() { Data.Clear(); Save(); }
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        /// <summary>Forgets the in-memory copy, so the file is read again (a new run of the app).</summary>
        public static void Reload() => data = null;
    }

    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; internal set; } = "";
        public override string ToString() => text;
    }

    /// <summary>Art and audio: blank placeholders named after their path.</summary>
    public class Texture : Object { public int width = 1, height = 1; }
    public class Sprite : Object { }
    public class Material : Object { public int renderQueue = 2000; }
    public class Shader : Object { }
    public class Renderer : Component { public Material material = new Material(); }
    public class ParticleSystem : Component { public float emissionRate = 10f; public float startSize = 1f; }
    public class AudioClip : Object { }
    public class Font : Object { }

    public static class Resources
    {
        /// <summary>Set by the host: builds a prefab (a GameObject tree, kept inactive as a template) for a resource path.</summary>
        public static Func<string, GameObject> prefabProvider;
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] textExts = { ".txt", ".json", ".csv", ".bytes", ".xml" };

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            if (cache.TryGetValue(key, out var hit) && hit != null) return hit;
            Object result = null;
            string file = textExts.Select(e => Path.Combine(Application.dataPath, "Resources", path + e)).FirstOrDefault(File.Exists);
            if (file != null && (type == typeof(Object) || type == typeof(TextAsset)))
                result = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            else if (type == typeof(Object) || type == typeof(GameObject))
                result = prefabProvider?.Invoke(path);
            // When nothing is found for these asset types, a new blank instance is returned and
            // cached; Unity's Resources.Load gives null for a missing path.
            if (result == null && (typeof(Sprite) == type || typeof(Texture).IsAssignableFrom(type) || type == typeof(AudioClip) || type == typeof(Material) || type == typeof(Font)))
                result = (Object)Activator.CreateInstance(type);
            if (result != null) { result.name = result.name == "" ? Path.GetFileName(path) : result.name; cache[key] = result; }
            return result;
        }
    }

    public class AssetBundle : Object
    {
        /// <summary>Assets by name; the host or a hot-update loader fills it.</summary>
        public readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public bool Contains(string name) => assets.ContainsKey(name);
        public Object LoadAsset(string name) => assets.TryGetValue(name, out var o) ? o : null;
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name) as T;
        /// <summary>Set by the host, the engine's bundle reader: turns downloaded bundle bytes into an AssetBundle.</summary>
        public static Func<byte[], AssetBundle> loader;
    }

    public static class Caching
    {
        /// <summary>
        /// Only logs; no cached bundles exist here to remove, unlike Unity, which empties its
        /// download cache.
        /// </summary>
        public static bool ClearCache() { Debug.Log("[Caching] cleared"); return true; }
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string name, string value) => fields.Add(new KeyValuePair<string, string>(name, value));
        /// <summary>
        /// The encoding argument is ignored; values are always sent as UTF-8 text.
        /// </summary>
        public void AddField(string name, string value, Encoding e) => AddField(name, value);
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? ""))));
    }

    /// <summary>file:, jar:file: (read from Assets/StreamingAssets as the Android player reads its package) and http: to this machine.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        Task<(byte[] body, string error)> task;
        byte[] _bytes;
        string _error;

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            // Local files are read synchronously in the constructor, so isDone is already true on
            // return; Unity's WWW finishes loading on a later frame.
            if (url.StartsWith("jar:file://") || url.StartsWith("file://"))
            {
                string path = url.StartsWith("jar:") ? JarPath(url) : new Uri(url).LocalPath;
                if (File.Exists(path)) _bytes = File.ReadAllBytes(path);
                else _error = "Couldn't open file " + path;
            }
            else
            {
                Debug.output?.Invoke(LogType.Log, "[WWW] " + (postData == null ? "GET " : "POST ") + url); // printed only: Unity's WWW raises no log callback
                task = Request(url, postData, headers);
            }
        }

        static string JarPath(string url)
        {
            int bang = url.IndexOf("!/assets/", StringComparison.Ordinal);
            return Path.Combine(Application.streamingAssetsPath, url.Substring(bang + "!/assets/".Length));
        }

        static async Task<(byte[], string)> Request(string url, byte[] post, Dictionary<string, string> headers)
        {
            try
            {
                var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (post != null)
                {
                    req.Content = new ByteArrayContent(post);
                    if (headers != null && headers.TryGetValue("Content-Type", out var ct)) req.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
                }
                var resp = await http.SendAsync(req).ConfigureAwait(false);
                byte[] body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                return resp.IsSuccessStatusCode ? (body, null) : (body, (int)resp.StatusCode + " " + resp.ReasonPhrase);
            }
            catch (Exception e) { return (new byte[0], e.GetBaseException().Message); }
        }

        void Complete()
        {
            if (task == null || !task.IsCompleted) return;
            (_bytes, _error) = task.Result;
            task = null;
        }
        public bool isDone { get { Complete(); return task == null; } }
        public override bool keepWaiting => !isDone;
        public string error { get { Complete(); return _error; } }
        public byte[] bytes { get { Complete(); return _bytes ?? new byte[0]; } }
        public string text => Encoding.UTF8.GetString(bytes);
        public AssetBundle assetBundle => isDone && _error == null && AssetBundle.loader != null ? AssetBundle.loader(bytes) : null;
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        /// <summary>
        /// The version is ignored and nothing is cached; each call downloads again, unlike Unity,
        /// which reuses a cached bundle of that version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        public void Dispose() { }
    }

}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }


    public static class SceneManager
    {
        /// <summary>Set by the host: builds the named scene's objects.</summary>
        public static Action<string> sceneBuilder;
        static string active = "";

        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string name) { Engine.pendingScene = name; }

        /// <summary>Unloads the current scene (all but DontDestroyOnLoad roots) and builds the named one now.</summary>
        public static void Load(string name)
        {
            Engine.UnloadScene();
            active = name;
            Time.LevelLoaded();
            Debug.Log("[Scene] " + name);
            sceneBuilder?.Invoke(name);
        }
    }
}
