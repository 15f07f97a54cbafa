// Stand-in for the Unity engine's ParticleSystemRenderer: a renderer that draws nothing.
namespace UnityEngine
{
    public sealed class ParticleSystemRenderer : Renderer
    {
    }
}
