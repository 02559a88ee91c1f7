// Stand-in for UnityEngine's services: Time, Screen, Debug, PlayerPrefs (a text file), Application, SceneManager, Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1 / 60f;
        public static float timeScale = 1;
        /// <summary>
        /// Fixed at 1/60 s and cannot be set; Unity's default is 0.02 s, and scripts may change it.
        /// </summary>
        public static float fixedDeltaTime => 1 / 60f;
        public static float time => (float)EngineHost.time;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Print(message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture)); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string FilePath => Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t', 3);
                        if (p.Length < 3) continue;
                        var inv = CultureInfo.InvariantCulture;
                        values[p[1]] = p[0] == "i" ? int.Parse(p[2], inv) : p[0] == "f" ? float.Parse(p[2], inv) : (object)p[2];
                    }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            // Rewrites the whole file on every change; Unity writes PlayerPrefs to disk only on
            // Save or when the application quits.
            Save();
        }

        static T Get<T>(string key, T defaultValue) { return Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in Values)
            {
                var type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                lines.Add(type + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(FilePath, lines);
        }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
        Hungarian = Hugarian, Hindi = 43
    }

    public static class Application
    {
        internal static SystemLanguage? languageOverride;

        public static SystemLanguage systemLanguage
        {
            get
            {
                if (languageOverride.HasValue) return languageOverride.Value;
                for (var c = CultureInfo.CurrentUICulture; c.Name != ""; c = c.Parent)
                    if (Enum.TryParse(c.EnglishName.Split(' ')[0], out SystemLanguage lang)) return lang;
                return SystemLanguage.Unknown;
            }
            // Settable here, unlike Unity, where systemLanguage is read-only.
            set { languageOverride = value; }
        }

        /// <summary>
        /// These two only log the call, unlike Unity, which opens the URL or quits the player.
        /// </summary>
        public static void OpenURL(string url) { EngineHost.Print("OpenURL: " + url); }
        public static void Quit() { EngineHost.Print("Application.Quit"); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    public static class Resources
    {
        public static Object Load(string path, Type type)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            // Ignores type and only checks that a .prefab file exists; Unity returns the asset of
            // the requested type.
            return File.Exists(file) ? EngineHost.NewPrefab(Path.GetFileName(path)) : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) { EngineHost.pendingScene = name; }
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.activeScene }; }
    }
}
