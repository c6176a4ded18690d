// Stand-in for the Unity engine (UnityEngine): time, input, logs, resources, prefs, and Engine, the host's part that runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// What the Unity player does around the game: runs frames, feeds the mouse, sets the platform, unloads the scene.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int frameCount;
        internal static float time;

        public static void PressMouse() => Input.down = true;
        public static void ReleaseMouse() => Input.up = true;
        public static void SetPlatform(RuntimePlatform platform) => Application.platform = platform;

        public static void UnloadScene()
        {
            objects.Clear();
            Input.down = Input.up = false;
        }

        public static void RunFrame(float deltaTime)
        {
            frameCount++;
            time += deltaTime;
            Time.deltaTime = deltaTime;

            var behaviours = objects.ToList().SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
            bool Active(MonoBehaviour behaviour) => behaviour.gameObject.activeInHierarchy;
            // Awake runs at the next frame here; Unity calls it as soon as an active object gets
            // the component.
            foreach (var behaviour in behaviours.Where(b => !b.awoken && Active(b)))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }

            foreach (var behaviour in behaviours.Where(b => b.awoken && !b.started && Active(b)))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }

            foreach (var behaviour in behaviours.Where(b => b.started && Active(b))) behaviour.Call("Update");
            foreach (var behaviour in behaviours.Where(Active)) behaviour.StepCoroutines();
            Input.down = Input.up = false;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static bool down;
        internal static bool up;

        /// <summary>
        /// Only button 0 is handled; any other button reads false, unlike Unity's.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Resources
    {
        /// <summary>
        /// Reads a text file from a Resources folder beside the program and always returns a
        /// TextAsset.
        /// </summary>
        public static Object Load(string path)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder)
                ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path))
                : null;
            return file == null ? null : new TextAsset(File.ReadAllText(file));
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory, so nothing survives the process; Unity saves these to disk.
        /// </summary>
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var value) ? (int)value : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var value) ? (string)value : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
    }
}
