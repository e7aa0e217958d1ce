// Stand-in for the Unity engine: PlayerPrefs, Application, Resources (with TextAsset and AssetBundle),
// JsonUtility, Debug, Time and Input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    /// <summary>Saved settings: one file, PlayerPrefs.json, under Application.persistentDataPath, written on each change.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value)
        {
            DeleteKeyOnly(key);
            Data.ints[key] = value;
            Save();
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue) { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }

        public static void SetString(string key, string value)
        {
            DeleteKeyOnly(key);
            Data.strings[key] = value;
            Save();
        }

        static void DeleteKeyOnly(string key)
        {
            Data.ints.Remove(key);
            Data.strings.Remove(key);
        }

        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }
    }

    public static class Application
    {
        /// <summary>GAME_DATA_DIR if set, else the folder PlayerData in the working directory (created).</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "PlayerData");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string productName { get { return "Game"; } }

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>From the current UI culture (an invariant culture counts as English).</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                string n = c.Name;
                if (n.StartsWith("zh"))
                    return n.Contains("Hant") || n.EndsWith("TW") || n.EndsWith("HK") || n.EndsWith("MO") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                switch (c.TwoLetterISOLanguageName)
                {
                    case "de": return SystemLanguage.German;
                    case "fr": return SystemLanguage.French;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    default: return SystemLanguage.English;
                }
            }
        }
    }

    /// <summary>Text data loaded from Resources.</summary>
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    /// <summary>Assets by path: TextAssets are the files under Resources/ beside the assembly; prefabs and art
    /// the project does not have are blank placeholders (the same object each call).</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + path;
            if (cache.TryGetValue(key, out Object found) && found != null) return (T)found;
            Object asset;
            if (typeof(T) == typeof(TextAsset))
            {
                string file = FindFile(path);
                if (file == null) return null;
                asset = new TextAsset(File.ReadAllText(file));
                asset.name = Path.GetFileName(path);
            }
            else if (typeof(T) == typeof(GameObject))
            {
                var go = new GameObject(path);
                go.placeholder = true;
                go.m_ActiveSelf = false;
                asset = go;
            }
            else
            {
                asset = (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = path;
            }
            cache[key] = asset;
            return (T)asset;
        }

        static string FindFile(string path)
        {
            string p = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (Path.HasExtension(path) && File.Exists(p)) return p;
            if (File.Exists(p + ".json")) return p + ".json";
            if (File.Exists(p + ".txt")) return p + ".txt";
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    /// <summary>Asset bundles: the project has none, so LoadFromFile finds no file and returns null.</summary>
    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null;
        }

        /// <summary>Bundle contents cannot be read here: null.</summary>
        public T LoadAsset<T>(string name) where T : Object { return null; }

        /// <summary>A bundle here holds nothing, so letting it go frees nothing.</summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    /// <summary>Unity's JSON: public fields only (no properties), unknown keys ignored, missing fields keep their defaults.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } },
        };

        static void FieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
                if (!(info.Properties[i].AttributeProvider is FieldInfo f) || !f.IsPublic || f.IsDefined(typeof(NonSerializedAttribute), false))
                    info.Properties.RemoveAt(i);
        }

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    /// <summary>The console: every level goes to standard error, prefixed with the level.</summary>
    public static class Debug
    {
        public static void Log(object message) { Write("Log", message); }

        public static void LogError(object message) { Write("Error", message); }

        public static void LogException(Exception exception) { Write("Exception", exception); }

        static void Write(string level, object message)
        {
            Console.Error.WriteLine("[" + level + "] " + (message == null ? "Null" : message.ToString()));
        }
    }

    /// <summary>Game time, advanced by the host 1/30 s a frame.</summary>
    public static class Time
    {
        public static float deltaTime { get { return EngineHost.DeltaTime; } }

        public static float fixedDeltaTime { get { return EngineHost.DeltaTime; } }

        public static float time { get { return (float)EngineHost.time; } }
    }

    /// <summary>Keys the host presses (EngineHost.PressKey) are down for one frame.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keysDown.Contains(key); }
    }
}
