// Stand-in for the Unity engine's GraphicsSettings: the custom shaders set in place of built-in ones, kept per kind.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum BuiltinShaderType
    {
        ScreenSpaceShadows = 3
    }

    public static class GraphicsSettings
    {
        static readonly Dictionary<BuiltinShaderType, Shader> customShaders = new Dictionary<BuiltinShaderType, Shader>();

        // Null while the built-in shader is in use.
        public static Shader GetCustomShader(BuiltinShaderType type)
        {
            Shader shader;
            return customShaders.TryGetValue(type, out shader) ? shader : null;
        }

        public static void SetCustomShader(BuiltinShaderType type, Shader shader)
        {
            customShaders[type] = shader;
        }

        internal static void Reset()
        {
            customShaders.Clear();
        }
    }
}
