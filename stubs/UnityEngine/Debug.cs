// Stand-in for part of the Unity engine: Debug logging, Application, Time and Input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(Text(message));
        public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + Text(message));
        public static void LogError(object message) => Console.Out.WriteLine("Error: " + Text(message));
        static string Text(object message) => message == null ? "Null" : message.ToString();
    }

    public static class Application
    {
        public static List<string> openedURLs = new List<string>();

        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("OpenURL " + url);
            openedURLs.Add(url);
        }

        public static void Quit() { Engine.quitRequested = true; }
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameMs / 1000f;
        public static float time => Engine.timeMs / 1000f;
    }

    /// <summary>Mouse button 0 only. The host drives it with SetMousePosition, PressMouse and ReleaseMouse.</summary>
    public static class Input
    {
        static bool down, up;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        // Host members
        public static void SetMousePosition(Vector3 position) { mousePosition = position; }
        /// <summary>Button 0 goes down: GetMouseButtonDown is true during the next frame.</summary>
        public static void PressMouse() { down = true; }
        /// <summary>Button 0 goes up: GetMouseButtonUp is true during the next frame.</summary>
        public static void ReleaseMouse() { up = true; }

        internal static void EndFrame() { down = false; up = false; }
        internal static void Clear() { down = up = false; mousePosition = Vector3.zero; }
    }
}
