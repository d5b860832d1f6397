// Plain stand-in for the Unity engine (not rebuilt): time, screen, input, saved preferences,
// resources, the application and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        internal static float time;

        // Host only: lets real seconds pass. Game time moves by them scaled by timeScale, and each
        // Invoke whose time comes runs, in order.
        public static void Pass(float seconds)
        {
            float end = time + seconds * timeScale;
            for (var next = Next(end); next.target != null; next = Next(end))
            {
                MonoBehaviour.invokes.Remove(next);
                time = next.due;
                GameObject.Call(next.target, next.method, null);
            }
            time = end;
        }

        static (float due, MonoBehaviour target, string method) Next(float end)
        {
            return MonoBehaviour.invokes.Where(i => i.due <= end).OrderBy(i => i.due).FirstOrDefault();
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        // Host only: the key pressed in this frame.
        public static KeyCode pressed;

        public static bool GetKeyDown(KeyCode key) { return key == pressed; }
    }

    // Kept in a file in the working directory: read on first use, written by Save.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.json";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get { return prefs ??= File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>(); }
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void SetFloat(string key, float value) { Prefs[key] = value.ToString("R", CultureInfo.InvariantCulture); }
        public static void SetInt(string key, int value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static float GetFloat(string key) { return HasKey(key) ? float.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0; }
        public static int GetInt(string key) { return HasKey(key) ? int.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0; }
        public static string GetString(string key) { return HasKey(key) ? Prefs[key] : ""; }
        public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(Prefs)); }
        public static void DeleteAll() { Prefs.Clear(); }
    }

    public class TextAsset : Object
    {
        public string text;

        public override string ToString() { return text; }
    }

    // Resources/<path>.<any extension> beside the built assemblies.
    public static class Resources
    {
        public static Object Load(string path)
        {
            var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { text = File.ReadAllText(file) };
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Polish, Portuguese, Spanish, Unknown }

    public static class Application
    {
        public static string loadedLevelName = "";
        // Set by LoadLevel: the host builds the scene of that name, then clears it.
        public static bool isLoadingLevel;

        // From the machine's UI culture (LANG).
        public static SystemLanguage systemLanguage
        {
            get { return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.Unknown; }
        }

        public static void LoadLevel(string name)
        {
            foreach (var g in GameObject.all.ToArray())
                if (g.transform.parent == null && !g.kept) g.Remove();
            loadedLevelName = name;
            isLoadingLevel = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }
}
