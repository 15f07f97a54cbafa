// Stand-in for the Unity engine's Debug: messages go to Application.logMessageReceived and the engine host's log.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Report(Format(message), "", LogType.Log);
        }

        /// <summary>
        /// The context is ignored here, so the entry is the same as one from Log(message).
        /// </summary>
        public static void Log(object message, Object context)
        {
            Log(message);
        }

        public static void LogWarning(object message)
        {
            Application.Report(Format(message), "", LogType.Warning);
        }

        public static void LogError(object message)
        {
            Application.Report(Format(message), "", LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Application.Report(exception.GetType().FullName + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }

        /// <summary>
        /// Nothing is drawn by any of these. Unity shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
        {
        }

        static string Format(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
