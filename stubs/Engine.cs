// Stand-in for the Unity engine: Time, Debug, Screen, Application (platform, scene loading) and PlayerPrefs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameSeconds = 0.02f;
        internal static bool inFixedStep;

        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get { return FrameSeconds; } }
        /// <summary>The frame's scaled time; inside FixedUpdate the fixed step.</summary>
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : FrameSeconds * timeScale; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            if (!Host.Quiet) Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

    public static class Application
    {
        internal static int requestedLevel = -1;

        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }
        public static int loadedLevel { get; internal set; }

        /// <summary>The scene is loaded at the end of the current frame.</summary>
        public static void LoadLevel(int index) { requestedLevel = index; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out int v) ? v : defaultValue;
        }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }
    }
}
