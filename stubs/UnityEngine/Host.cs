// Stand-in for Unity's UnityEngine: time, input, the log and the play mode, all set by the host.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        /// <summary>
        /// Whether the left button went down or up this frame.
        /// </summary>
        public static bool buttonDown, buttonUp;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && buttonDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && buttonUp;
        }
    }

    public static class Application
    {
        public static bool isPlaying;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message, Object context)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }
}
