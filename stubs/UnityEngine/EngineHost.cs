// The engine stand-in's host side: steps frames, sets input, says when colliders meet and resets the engine.
// The start (Player) and the tests drive the engine through it; nothing in the game calls it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public struct LogEntry
    {
        public LogType Type;
        public string Message;
        public string StackTrace;

        public override string ToString()
        {
            return Type == LogType.Log ? Message : "[" + Type + "] " + Message;
        }
    }

    public static partial class EngineHost
    {
        public static readonly List<LogEntry> Log = new List<LogEntry>();

        // The scenes of the build, by index (SceneManager.LoadScene(int) and Scene.buildIndex).
        public static readonly List<string> BuildScenes = new List<string>();

        public static float FrameTime { get; set; } = 0.02f;

        public static TextWriter LogWriter { get; set; }

        public static bool QuitRequested { get; internal set; }

        // Fills a scene as it loads, before sceneLoaded is raised: scenes have no content of their own.
        public static event Action<string> SceneContent;

        // Back to a new start: no objects, time zero, nothing pressed, PlayerPrefs read again from their file.
        public static void Reset(string firstScene = "Scene")
        {
            EngineLoop.Clear();
            Log.Clear();
            QuitRequested = false;
            SceneContent = null;
            BuildScenes.Clear();
            Application.ResetEvents();
            foreach (Type type in typeof(EngineHost).Assembly.GetTypes())
            {
                MethodInfo reset = type.GetMethod("Reset", BindingFlags.Static | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (reset != null && reset.IsAssembly && !type.IsGenericTypeDefinition)
                {
                    reset.Invoke(null, null);
                }
            }
            SceneManagement.SceneManager.Start(firstScene);
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                EngineLoop.Frame(FrameTime);
            }
        }

        public static void StepSeconds(float seconds)
        {
            int frames = Mathf.CeilToInt(seconds / FrameTime);
            Step(frames);
        }

        public static void KeyDown(KeyCode key)
        {
            Input.SetKey(key, true);
        }

        public static void KeyUp(KeyCode key)
        {
            Input.SetKey(key, false);
        }

        // Presses a key for one frame and lets it go in the next.
        public static void Tap(KeyCode key)
        {
            KeyDown(key);
            Step();
            KeyUp(key);
            Step();
        }

        public static void ButtonDown(string name)
        {
            Input.SetButton(name, true);
        }

        public static void ButtonUp(string name)
        {
            Input.SetButton(name, false);
        }

        public static void SetAxis(string name, float value)
        {
            Input.SetAxis(name, value);
        }

        public static void SetMousePosition(Vector3 position)
        {
            Input.SetMousePosition(position);
        }

        // Two colliders start to touch: trigger messages when either is a trigger, collision messages otherwise.
        public static void Enter(Collider a, Collider b)
        {
            Contact(a, b, "Enter");
        }

        public static void Stay(Collider a, Collider b)
        {
            Contact(a, b, "Stay");
        }

        public static void Exit(Collider a, Collider b)
        {
            Contact(a, b, "Exit");
        }

        static void Contact(Collider a, Collider b, string phase)
        {
            if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (a.isTrigger || b.isTrigger)
            {
                EngineLoop.SendToObject(a.gameObject, "OnTrigger" + phase, b);
                EngineLoop.SendToObject(b.gameObject, "OnTrigger" + phase, a);
            }
            else
            {
                EngineLoop.SendToObject(a.gameObject, "OnCollision" + phase, new Collision(b, a));
                EngineLoop.SendToObject(b.gameObject, "OnCollision" + phase, new Collision(a, b));
            }
        }

        internal static void BuildScene(string sceneName)
        {
            if (SceneContent != null)
            {
                SceneContent(sceneName);
            }
        }

        internal static void Record(string message, string stackTrace, LogType type)
        {
            LogEntry entry = new LogEntry { Type = type, Message = message, StackTrace = stackTrace };
            Log.Add(entry);
            if (LogWriter != null)
            {
                LogWriter.WriteLine(entry.ToString());
                if (type == LogType.Exception && stackTrace.Length > 0)
                {
                    LogWriter.WriteLine(stackTrace);
                }
            }
        }
    }
}
