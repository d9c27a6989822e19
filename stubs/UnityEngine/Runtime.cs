// Stand-in for Unity's engine, not Unity's code: screen, time, input, saved preferences, levels,
// console and device services, set by the host side.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public static class Time
    {
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        /// <summary>Scaled time since the host's reset; Invoke and Destroy count on it.</summary>
        internal static double clock;
    }

    public enum KeyCode { O, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    /// <summary>Kept in memory for the process.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void Save() { }
    }

    public enum RuntimePlatform { Android, WindowsEditor }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform { get; internal set; }
        internal static int? levelToLoad;
        /// <summary>Carried out at the end of the frame.</summary>
        public static void LoadLevel(int index) => levelToLoad = index;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Write(message?.ToString() ?? "Null");
        public static void LogError(object message) => Host.Write("Error: " + message);
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which shows lines and rays in the Scene view;
        /// the two calls below do the same.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1, so each run gives the same numbers, unlike Unity, which seeds differently
        /// per run.
        /// </summary>
        internal static System.Random numbers = new System.Random(1);
        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) => numbers.Next(min, max);
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) =>
            Host.Write("Activity indicator style " + style);
        public static void StartActivityIndicator() => Host.Write("Activity indicator started");
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        /// <summary>
        /// The seconds are ignored here, unlike Unity, where yielding this pauses a coroutine that
        /// long.
        /// </summary>
        public WaitForSeconds(float seconds) { }
    }
}
