// Stand-in for the Unity engine's Resources, TextAsset and ScriptableObject: Load finds what the host side put in,
// and the text files of the data folder's Resources folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset(string text)
        {
            data = System.Text.Encoding.UTF8.GetBytes(text ?? "");
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(data); }
        }

        public byte[] bytes
        {
            get { return (byte[])data.Clone(); }
        }
    }

    // The game's Resources folders are not here: Load finds what the host side put in with EngineHost.AddResource,
    // and a text file shipped under Application.dataPath/Resources as a TextAsset (the path without its extension).
    public static class Resources
    {
        static readonly Dictionary<string, List<Object>> resources = new Dictionary<string, List<Object>>();
        static readonly string[] textExtensions = { ".txt", ".xml", ".json", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        // Assets made at run time (textures, materials, meshes), for FindObjectsOfTypeAll; dropped once collected.
        static readonly List<WeakReference<Object>> assets = new List<WeakReference<Object>>();

        internal static void Add(string path, Object asset)
        {
            List<Object> atPath;
            if (!resources.TryGetValue(path, out atPath))
            {
                atPath = new List<Object>();
                resources[path] = atPath;
            }
            atPath.Add(asset);
        }

        internal static void Track(Object asset)
        {
            assets.Add(new WeakReference<Object>(asset));
            if (assets.Count % 256 == 0)
            {
                assets.RemoveAll(reference => !reference.TryGetTarget(out _));
            }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        // The first asset at the path of the type asked for.
        public static Object Load(string path, Type systemTypeInstance)
        {
            List<Object> atPath;
            if (path != null && resources.TryGetValue(path, out atPath))
            {
                foreach (Object asset in atPath)
                {
                    if (asset != null && systemTypeInstance.IsInstanceOfType(asset))
                    {
                        return asset;
                    }
                }
            }
            if (path != null && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (string extension in textExtensions)
                {
                    string file = Path.Combine(Application.dataPath, "Resources", path + extension);
                    if (File.Exists(file))
                    {
                        return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                    }
                }
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        // Every live object of the type: the scene's objects (active or not), the assets put in, and the run-time assets.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Object obj in Object.FindObjectsOfType(typeof(T), true))
            {
                found.Add((T)obj);
            }
            foreach (List<Object> atPath in resources.Values)
            {
                foreach (Object asset in atPath)
                {
                    if (asset is T && asset != null && !found.Contains((T)asset))
                    {
                        found.Add((T)asset);
                    }
                }
            }
            assets.RemoveAll(reference => !reference.TryGetTarget(out _));
            foreach (WeakReference<Object> reference in assets)
            {
                Object asset;
                if (reference.TryGetTarget(out asset) && asset is T && asset != null && !found.Contains((T)asset))
                {
                    found.Add((T)asset);
                }
            }
            return found.ToArray();
        }

        // Assets nothing refers to go: here, the garbage collector's work. Done at once.
        public static AsyncOperation UnloadUnusedAssets()
        {
            GC.Collect();
            assets.RemoveAll(reference => !reference.TryGetTarget(out _));
            AsyncOperation operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }

        internal static void Reset()
        {
            resources.Clear();
            assets.Clear();
        }
    }

    public static partial class EngineHost
    {
        // Puts an asset where Resources.Load(path) finds it, as the build's Resources folders would hold it.
        public static void AddResource(string path, Object asset)
        {
            Resources.Add(path, asset);
        }
    }
}
