// Stand-in for the Unity engine's Shader: one shader object per name, property ids, and the global floats and textures kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> propertyIds = new Dictionary<string, int>();
        static readonly Dictionary<int, float> globalFloats = new Dictionary<int, float>();
        static readonly Dictionary<int, Texture> globalTextures = new Dictionary<int, Texture>();

        // Any name gives a shader: the build's shaders aren't known here. The same name gives the same object.
        public static Shader Find(string name)
        {
            Shader shader;
            if (!shaders.TryGetValue(name, out shader) || shader == null)
            {
                shader = new Shader();
                shader.name = name;
                shaders[name] = shader;
            }
            return shader;
        }

        // The same id for the same name, for the whole run.
        public static int PropertyToID(string name)
        {
            int id;
            if (!propertyIds.TryGetValue(name, out id))
            {
                id = propertyIds.Count + 1;
                propertyIds[name] = id;
            }
            return id;
        }

        public static void SetGlobalFloat(string name, float value)
        {
            globalFloats[PropertyToID(name)] = value;
        }

        public static float GetGlobalFloat(string name)
        {
            float value;
            return globalFloats.TryGetValue(PropertyToID(name), out value) ? value : 0f;
        }

        public static void SetGlobalColor(string name, Color value)
        {
        }

        public static void SetGlobalVector(string name, Vector4 value)
        {
        }

        public static void SetGlobalTexture(string name, Texture value)
        {
            globalTextures[PropertyToID(name)] = value;
        }

        public static Texture GetGlobalTexture(string name)
        {
            Texture value;
            return globalTextures.TryGetValue(PropertyToID(name), out value) ? value : null;
        }

        public static void EnableKeyword(string keyword)
        {
        }

        public static void DisableKeyword(string keyword)
        {
        }

        // Taken as supported, as on the machines the game is made for: nothing is drawn here either way, and
        // effects that switch themselves off on unsupported shaders keep the state they would have there.
        public bool isSupported
        {
            get { return true; }
        }

        // Property ids stay: the game keeps them in static fields.
        internal static void Reset()
        {
            shaders.Clear();
            globalFloats.Clear();
            globalTextures.Clear();
        }
    }
}
