// Stand-in for the Unity engine's CommandBuffer and RenderTargetIdentifier: a list of drawing commands that is never run.
namespace UnityEngine.Rendering
{
    public class CommandBuffer
    {
    }

    public struct RenderTargetIdentifier
    {
    }
}
