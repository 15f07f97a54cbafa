// Stand-in for the Unity engine's Light, LensFlare, Projector, ReflectionProbe, OcclusionPortal, LightProbes: settings kept.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum LightType
    {
        Spot = 0,
        Point = 2
    }

    public enum LightShadows
    {
        None = 0
    }

    public class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;

        public Color color { get; set; } = Color.white;

        public float intensity { get; set; } = 1f;

        public float range { get; set; } = 10f;

        public float spotAngle { get; set; } = 30f;

        public LightShadows shadows { get; set; }

        public float shadowStrength { get; set; } = 1f;

        public float shadowBias { get; set; } = 0.05f;

        public LightShadowResolution shadowResolution { get; set; } = LightShadowResolution.FromQualitySettings;

        public int shadowCustomResolution { get; set; } = -1;

        public Texture cookie { get; set; }
    }

    public sealed class LensFlare : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public sealed class FlareLayer : Behaviour
    {
    }

    public class Projector : Behaviour
    {
        public float farClipPlane { get; set; } = 100f;
    }

    public sealed class ReflectionProbe : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public sealed class OcclusionPortal : Component
    {
        public bool open { get; set; } = true;
    }

    public sealed class LightProbes : Object
    {
        // The scene has no baked probes, so every point gets the ambient probe: the flat ambient light.
        public static void GetInterpolatedProbe(Vector3 position, Renderer renderer, out SphericalHarmonicsL2 probe)
        {
            probe = new SphericalHarmonicsL2(RenderSettings.ambientLight);
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum LightShadowResolution
    {
        FromQualitySettings = -1,
        Low = 0
    }

    // Stand-in for the engine's SphericalHarmonicsL2: only the constant (ambient) term is kept, so every direction
    // evaluates to the same colour.
    public struct SphericalHarmonicsL2
    {
        readonly Color ambient;

        internal SphericalHarmonicsL2(Color ambient)
        {
            this.ambient = ambient;
        }

        public void Evaluate(Vector3[] directions, Color[] results)
        {
            for (int i = 0; i < directions.Length && i < results.Length; i++)
            {
                results[i] = ambient;
            }
        }
    }
}
