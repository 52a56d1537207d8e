// Stand-in for UnityEngine.Time, Debug, Random, Input, KeyCode, Application and Screen (Unity engine), on Engine's clock.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static float time { get { return (float)Engine.now; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Random
    {
        private static System.Random rng = new System.Random();

        // Stand-in-only seeding (Unity's Random.InitState); the host's --seed calls it.
        public static void InitState(int seed)
        {
            rng = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return max <= min ? min : rng.Next(min, max);
        }

        public static float value
        {
            get { return (float)rng.NextDouble(); }
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    // Stand-in for UnityEngine.Handheld: no device to shake; the vibration is logged.
    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("vibrate");
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.LoadedLevel = name;
        }

        // No browser or store here: the address is only logged.
        public static void OpenURL(string url)
        {
            Debug.Log("open url " + url);
        }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static bool fullScreen { get; set; }
    }
}
