// Stand-in for the Unity engine's Application: data folders that environment variables can move, the log, and Quit.
using System;
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        English = 10,
        Russian = 30
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static event Action quitting;

        public static string dataPath
        {
            get { return Folder("UNITY_DATA_PATH", Path.Combine(AppContext.BaseDirectory, "Data")); }
        }

        static string persistentFolderMade;

        // PlayerPrefs reads this on every call, so the folder is made only when the path is new.
        public static string persistentDataPath
        {
            get
            {
                string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify);
                string path = Path.GetFullPath(Folder("UNITY_PERSISTENT_DATA_PATH", Path.Combine(local, "Game")));
                if (path != persistentFolderMade)
                {
                    Directory.CreateDirectory(path);
                    persistentFolderMade = path;
                }
                return path;
            }
        }

        public static string streamingAssetsPath
        {
            get { return Folder("UNITY_STREAMING_ASSETS_PATH", Path.Combine(dataPath, "StreamingAssets")); }
        }

        static string Folder(string variable, string fallback)
        {
            string path = Environment.GetEnvironmentVariable(variable);
            return (string.IsNullOrEmpty(path) ? fallback : path).Replace('\\', '/');
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        /// <summary>
        /// Fixed to English unless the game sets it, whereas Unity reads the language from the
        /// operating system and offers no setter.
        /// </summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only logs the address, where Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            if (EngineHost.QuitRequested)
            {
                return;
            }
            EngineLoop.SendToAll("OnApplicationQuit");
            if (quitting != null)
            {
                quitting();
            }
            PlayerPrefs.Save();
            EngineHost.QuitRequested = true;
        }

        internal static void Report(string condition, string stackTrace, LogType type)
        {
            EngineHost.Record(condition, stackTrace, type);
            if (logMessageReceived != null)
            {
                logMessageReceived(condition, stackTrace, type);
            }
        }

        internal static void ResetEvents()
        {
            logMessageReceived = null;
            quitting = null;
        }
    }
}
