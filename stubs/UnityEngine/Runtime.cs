// Stand-in for the Unity engine's runtime services (Application, Debug, Time, PlayerPrefs, Screen,
// Input, WWW) and for the device's Java side behind AndroidJavaClass, not the engine or a device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static string productName { get; internal set; } = "Game";
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static float realtimeSinceStartup { get; internal set; }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> sInts = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            sInts.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            sInts[key] = value;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1136;

        public static int height { get; private set; } = 640;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    // The buttons held in this frame and the last one, as EngineHost sets them.
    public static class Input
    {
        internal static readonly bool[] sHeld = new bool[3];
        internal static readonly bool[] sHeldBefore = new bool[3];

        public static bool GetMouseButtonDown(int button)
        {
            return sHeld[button] && !sHeldBefore[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return !sHeld[button] && sHeldBefore[button];
        }

        public static bool GetMouseButton(int button)
        {
            return sHeld[button];
        }
    }

    public class WWW
    {
    }

    // The device's Java side: a call is logged and kept in EngineHost.JavaCalls; a call that asks
    // for a value gets what EngineHost.JavaAnswers holds for that method.
    public class AndroidJavaClass : IDisposable
    {
        private readonly string mClassName;

        public AndroidJavaClass(string className)
        {
            mClassName = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            string call = mClassName + "." + methodName + "(" + string.Join(", ", args) + ")";
            Debug.Log("java: " + call);
            EngineHost.JavaCalls.Add(call);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            object answer;
            if (EngineHost.JavaAnswers.TryGetValue(methodName, out answer))
            {
                return (T)answer;
            }
            return default(T);
        }

        public void Dispose()
        {
        }
    }
}
