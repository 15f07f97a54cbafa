// Stand-in for the Unity engine's UnityEngine.Rendering settings enums that the game sets on renderers.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1
    }

    public enum LightProbeUsage
    {
        Off = 0,
        BlendProbes = 1
    }
}
