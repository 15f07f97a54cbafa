// Stand-in for the Unity engine's AssetBundle: no bundle is read here; loading one gives null and logs the engine's error.
using System.IO;

namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; }
    }

    public class AssetBundle : Object
    {
        AssetBundle()
        {
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
            }
            else
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + Path.GetFileName(path) + "'.");
            }
            AssetBundleCreateRequest request = new AssetBundleCreateRequest();
            request.Complete();
            return request;
        }

        /// <summary>
        /// The name and type are ignored and the request's asset is always null, where Unity loads
        /// the named asset from the bundle.
        /// </summary>
        public AssetBundleRequest LoadAssetAsync<T>(string name)
        {
            AssetBundleRequest request = new AssetBundleRequest();
            request.Complete();
            return request;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            Destroy(this);
        }
    }
}
