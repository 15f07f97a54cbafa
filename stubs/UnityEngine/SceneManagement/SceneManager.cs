// Stand-in for the Unity engine's SceneManager: a scene has no content; loading one destroys the objects not kept
// by DontDestroyOnLoad, makes it active and raises sceneLoaded. The engine host may fill a scene as it loads.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only Single is defined, so every load replaces the loaded scenes; Unity also offers
    /// Additive, which keeps them.
    /// </summary>
    public enum LoadSceneMode
    {
        Single = 0
    }

    public struct Scene
    {
        readonly int handleValue;

        internal Scene(int handle)
        {
            handleValue = handle;
        }

        public int handle
        {
            get { return handleValue; }
        }

        public string name
        {
            get { return SceneManager.NameOf(handle); }
        }

        public int buildIndex
        {
            get { return EngineHost.BuildScenes.IndexOf(name); }
        }

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in EngineLoop.GameObjects())
            {
                if (go.sceneHandle == handle && go.transform.parent == null)
                {
                    roots.Add(go);
                }
            }
            return roots.ToArray();
        }
    }

    public static class SceneManager
    {
        sealed class PendingLoad
        {
            internal string name;
            internal LoadSceneMode mode;
            internal AsyncOperation operation;
        }

        internal const int DontDestroyOnLoadHandle = -1;
        static readonly Dictionary<int, string> loaded = new Dictionary<int, string>();
        static readonly List<PendingLoad> pending = new List<PendingLoad>();
        static int nextHandle;

        internal static int ActiveHandle { get; private set; }

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene()
        {
            return new Scene(ActiveHandle);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // Any name is queued and later loaded as an empty scene, even one missing from
            // EngineHost.BuildScenes; Unity logs an error for a scene not added to the build and
            // loads nothing.
            pending.Add(new PendingLoad { name = sceneName, mode = mode });
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation operation = new AsyncOperation();
            pending.Add(new PendingLoad { name = sceneName, mode = mode, operation = operation });
            return operation;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(NameOfIndex(sceneBuildIndex), LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return LoadSceneAsync(NameOfIndex(sceneBuildIndex), LoadSceneMode.Single);
        }

        // The build's scenes come from the host (EngineHost.BuildScenes); an index past them has no name of its own.
        static string NameOfIndex(int index)
        {
            // An index outside the list gives a made-up name, e.g. 5 with three build scenes gives
            // "Scene 5", which then loads; Unity logs an error for such an index instead.
            return index >= 0 && index < EngineHost.BuildScenes.Count ? EngineHost.BuildScenes[index] : "Scene " + index;
        }

        internal static string NameOf(int handle)
        {
            string name;
            return loaded.TryGetValue(handle, out name) ? name : null;
        }

        // Called by the player loop at the start of a frame: a load asked for in the last frame completes now;
        // an asynchronous one waits while allowSceneActivation is false.
        internal static void ProcessPending()
        {
            foreach (PendingLoad load in pending.ToArray())
            {
                if (load.operation != null && !load.operation.allowSceneActivation)
                {
                    continue;
                }
                pending.Remove(load);
                Load(load.name, load.mode);
                if (load.operation != null)
                {
                    load.operation.Complete();
                }
            }
        }

        static void Load(string sceneName, LoadSceneMode mode)
        {
            Scene previous = GetActiveScene();
            if (mode == LoadSceneMode.Single)
            {
                foreach (int handle in new List<int>(loaded.Keys))
                {
                    Unload(handle);
                }
            }
            int newHandle = ++nextHandle;
            loaded[newHandle] = sceneName;
            Scene scene = new Scene(newHandle);
            if (mode == LoadSceneMode.Single)
            {
                ActiveHandle = newHandle;
            }
            EngineHost.BuildScene(sceneName);
            if (sceneLoaded != null)
            {
                // As the engine does, an exception in a handler is logged and the load goes on.
                try
                {
                    sceneLoaded(scene, mode);
                }
                catch (System.Exception exception)
                {
                    Debug.LogException(exception);
                }
            }
            if (mode == LoadSceneMode.Single && activeSceneChanged != null)
            {
                activeSceneChanged(previous, scene);
            }
        }

        static void Unload(int handle)
        {
            Scene scene = new Scene(handle);
            foreach (GameObject root in scene.GetRootGameObjects())
            {
                EngineLoop.DestroyNow(root);
            }
            loaded.Remove(handle);
            if (sceneUnloaded != null)
            {
                sceneUnloaded(scene);
            }
        }

        internal static void Start(string firstScene)
        {
            loaded.Clear();
            pending.Clear();
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
            nextHandle = 1;
            loaded[nextHandle] = firstScene;
            ActiveHandle = nextHandle;
        }
    }
}
