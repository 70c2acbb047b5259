// Stand-in for Unity's platform services: Time, Application, PlayerPrefs (a file under
// persistentDataPath), Debug (log.txt beside the save), JsonUtility (System.Text.Json), Screen, Input,
// Resources, ScriptableObject, the inspector attributes, WWW (files read; web addresses answered by the
// host's online setting, never fetched), SceneManager and UnityEvent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedDeltaTime = Engine.FixedStep;
        public static int frameCount { get; private set; }
        internal static void Reset() { time = deltaTime = unscaledTime = 0; frameCount = 0; timeScale = 1; }
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledTime += dt;
            deltaTime = dt * timeScale; time += deltaTime;
        }
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>
        /// A fixed relative folder, where Unity gives a per-platform absolute path.
        /// </summary>
        public static string persistentDataPath = "save";
        public static string streamingAssetsPath = "StreamingAssets";
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string identifier = "com.zombie.shooter";
        public static void Quit() => Engine.QuitRequested = true;
        /// <summary>
        /// Passes the address to Engine.Output rather than opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Engine.Output("[open] " + url);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string loadedFrom;
        static bool dirty;
        static string PrefsPath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Data
        {
            get
            {
                if (data == null || loadedFrom != PrefsPath)
                {
                    loadedFrom = PrefsPath;
                    data = new Dictionary<string, object>();
                    if (File.Exists(PrefsPath))
                        foreach (var p in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(PrefsPath)))
                            data[p.Key] = p.Value[0] == "int" ? int.Parse(p.Value[1]) : p.Value[0] == "float" ? float.Parse(p.Value[1], System.Globalization.CultureInfo.InvariantCulture) : (object)p.Value[1];
                }
                return data;
            }
        }
        static void Set(string key, object v)
        {
            if (Data.TryGetValue(key, out var old) && Equals(old, v)) return;
            Data[key] = v; dirty = true;
        }
        static T Get<T>(string key, T def) => Data.TryGetValue(key, out var v) && v is T r ? r : def;

        public static void SetInt(string key, int v) => Set(key, v);
        public static void SetFloat(string key, float v) => Set(key, v);
        public static void SetString(string key, string v) => Set(key, v ?? "");
        public static int GetInt(string key, int def = 0) => Get(key, def);
        public static float GetFloat(string key, float def = 0) => Get(key, def);
        public static string GetString(string key, string def = "") => Get(key, def);
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteAll() { Data.Clear(); dirty = true; }
        public static void Save() { dirty = true; Flush(); }
        internal static void Flush()
        {
            if (!dirty) return;
            dirty = false;
            Directory.CreateDirectory(Application.persistentDataPath);
            var o = Data.ToDictionary(p => p.Key, p => new[] { p.Value is int ? "int" : p.Value is float ? "float" : "string",
                p.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : p.Value.ToString() });
            File.WriteAllText(PrefsPath, JsonSerializer.Serialize(o, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    public static class Debug
    {
        static StreamWriter log;
        static string logPath;
        /// <summary>
        /// Messages go to log.txt under persistentDataPath, not to a console, and stay buffered in
        /// the StreamWriter until Flush; LogError only prefixes the text.
        /// </summary>
        public static void Log(object message)
        {
            var path = Path.Combine(Application.persistentDataPath, "log.txt");
            if (log == null || logPath != path)
            {
                log?.Dispose();
                Directory.CreateDirectory(Application.persistentDataPath);
                logPath = path; log = new StreamWriter(path, true);
            }
            log.WriteLine(message);
        }
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogError(object message) => Log("error: " + message);
        internal static void Flush() => log?.Flush();
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        // The fields Unity serializes: public ones and [SerializeField] private ones of the script's own classes.
        static IEnumerable<FieldInfo> Fields(Type t)
        {
            var types = new List<Type>();
            for (; t != null && t.Assembly != typeof(JsonUtility).Assembly; t = t.BaseType) types.Insert(0, t);
            foreach (var x in types)
                foreach (var f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null)) yield return f;
        }

        public static string ToJson(object obj, bool prettyPrint = false)
        {
            var o = new JsonObject();
            // Values are written by System.Text.Json, which also handles dictionaries and nested
            // types not marked [Serializable], where Unity's JsonUtility skips both.
            foreach (var f in Fields(obj.GetType())) o[f.Name] = JsonSerializer.SerializeToNode(f.GetValue(obj), f.FieldType, options);
            return o.ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint });
        }

        public static void FromJsonOverwrite(string json, object obj)
        {
            var o = JsonNode.Parse(json).AsObject();
            foreach (var f in Fields(obj.GetType()))
                if (o.TryGetPropertyValue(f.Name, out var v)) f.SetValue(obj, v == null ? null : v.Deserialize(f.FieldType, options));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size rather than the real display's.
        /// </summary>
        public static int width = 1920, height = 1080;
        public static int sleepTimeout;
    }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        /// <summary>
        /// Every axis reads 0 here.
        /// </summary>
        public static float GetAxis(string axis) => 0;
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object =>
            Engine.scriptables.OfType<T>().Concat(Engine.AllComponents().OfType<T>()).Where(o => o).ToArray();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type t)
        {
            var s = (ScriptableObject)Activator.CreateInstance(t, true);
            s.name = "";
            Engine.scriptables.Add(s);
            return s;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }

    /// <summary>A web request. A file path is read; a web address is never fetched: it completes, or fails,
    /// by the host's online setting. It holds no native buffers to free.</summary>
    public class WWW
    {
        public string text { get; } = "";
        public string error { get; }
        public bool isDone => true;
        public WWW(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                if (!Engine.Online) error = "Cannot resolve destination host";
            }
            else
            {
                var path = url.StartsWith("file://") ? url.Substring(7) : url;
                if (File.Exists(path)) text = File.ReadAllText(path);
                else error = "Couldn't open file " + path;
            }
        }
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
        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveScene };
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadSceneAsync(sceneName);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToList()) c(); }
    }
}
