// Stand-in for the Unity engine's RenderSettings, QualitySettings, LightmapSettings and GL: settings kept as set.
namespace UnityEngine
{
    public enum FogMode
    {
        Linear = 1,
        ExponentialSquared = 3
    }

    public enum ShadowQuality
    {
        Disable = 0,
        All = 2
    }

    public enum LightmapsMode
    {
        NonDirectional = 0,
        CombinedDirectional = 1
    }

    public static class RenderSettings
    {
        public static FogMode fogMode { get; set; }

        public static Color fogColor { get; set; }

        public static float fogDensity { get; set; }

        public static float fogStartDistance { get; set; }

        public static float fogEndDistance { get; set; }

        public static Color ambientLight { get; set; }

        public static Color ambientSkyColor { get; set; }

        public static Color ambientEquatorColor { get; set; }

        public static Color ambientGroundColor { get; set; }

        public static float reflectionIntensity { get; set; }

        public static Material skybox { get; set; }

        // The values of a new scene in the engine.
        internal static void Reset()
        {
            fogMode = FogMode.ExponentialSquared;
            fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
            fogDensity = 0.01f;
            fogStartDistance = 0f;
            fogEndDistance = 300f;
            ambientLight = new Color(0.212f, 0.227f, 0.259f, 1f);
            ambientSkyColor = ambientLight;
            ambientEquatorColor = new Color(0.114f, 0.125f, 0.133f, 1f);
            ambientGroundColor = new Color(0.047f, 0.043f, 0.035f, 1f);
            reflectionIntensity = 1f;
            skybox = null;
        }

        static RenderSettings()
        {
            Reset();
        }
    }

    public static class QualitySettings
    {
        // The engine's default quality levels.
        static readonly string[] levels = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int level = levels.Length - 1;

        public static float lodBias { get; set; } = 2f;

        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;

        public static int vSyncCount { get; set; } = 1;

        public static float streamingMipmapsMemoryBudget { get; set; } = 512f;

        public static int GetQualityLevel()
        {
            return level;
        }

        // A level outside the list is clamped to it, as the engine does.
        public static void SetQualityLevel(int index)
        {
            SetQualityLevel(index, true);
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            // Only the index changes here, and applyExpensiveChanges is ignored. In the engine,
            // switching level also applies that level's own settings, such as lodBias, shadows and
            // vSyncCount. In this stub those keep whatever value they had before.
            level = Mathf.Clamp(index, 0, levels.Length - 1);
        }

        internal static void Reset()
        {
            level = levels.Length - 1;
            lodBias = 2f;
            shadows = ShadowQuality.All;
            vSyncCount = 1;
            streamingMipmapsMemoryBudget = 512f;
        }
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapColor { get; set; }

        public Texture2D lightmapDir { get; set; }
    }

    public static class LightmapSettings
    {
        static LightmapData[] lightmapsValue = new LightmapData[0];

        public static LightmapData[] lightmaps
        {
            get { return (LightmapData[])lightmapsValue.Clone(); }
            set { lightmapsValue = value == null ? new LightmapData[0] : (LightmapData[])value.Clone(); }
        }

        public static LightmapsMode lightmapsMode { get; set; } = LightmapsMode.CombinedDirectional;

        internal static void Reset()
        {
            lightmapsValue = new LightmapData[0];
            lightmapsMode = LightmapsMode.CombinedDirectional;
        }
    }

    public static class GL
    {
        // The projection matrix as the graphics device wants it: there is no device here, and as on an OpenGL one
        // the matrix comes back unchanged.
        public static Matrix4x4 GetGPUProjectionMatrix(Matrix4x4 proj, bool renderIntoTexture)
        {
            return proj;
        }
    }
}
