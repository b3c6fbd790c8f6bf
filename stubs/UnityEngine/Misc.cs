// Stand-in for the engine's static services (not the engine itself): time, input, saved ints, scene
// loading, logging, and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get { return Engine.step * timeScale; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
    }

    // Int values kept in a plain file: PLAYERPREFS_FILE, or .playerprefs in the home folder.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values;

        static string Path
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
                    ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
            }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(Path)
                        ? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return Values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void Save() { File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        // The scene loads at the end of the frame, through the host's build list.
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void Quit() { Engine.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message?.ToString()); }
        public static void LogWarning(object message) { Engine.Print("Warning: " + message); }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ContextMenuAttribute : Attribute
    {
        public ContextMenuAttribute(string itemName) { }
    }

    public class NotRenamedAttribute : Attribute { }

    public class NotConvertedAttribute : Attribute { }
}
