// Stand-in for the Unity engine's CommandBuffer and RenderTargetIdentifier: handles passed around; no command is recorded or run.
namespace UnityEngine.Rendering
{
    public class CommandBuffer
    {
    }

    public struct RenderTargetIdentifier
    {
    }
}
