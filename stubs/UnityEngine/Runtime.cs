// Stand-in for the Unity engine's runtime services: Time on the simulated clock, touch Input set
// by the host, PlayerPrefs in memory, Application's scene loading and quitting.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
    }

    /// <summary>
    /// Whole-number settings by key, 0 when missing. The host keeps them between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);

        public static IReadOnlyDictionary<string, int> All => values;

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static bool isQuitting { get; internal set; }

        /// <summary>
        /// The load takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            EngineHost.pendingScene = EngineHost.SceneIndex(name);
        }

        public static void LoadLevel(int index)
        {
            EngineHost.pendingScene = index;
        }

        public static void Quit()
        {
            isQuitting = true;
            Console.WriteLine("quit");
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
