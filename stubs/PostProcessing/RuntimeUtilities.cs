// Stand-in for PostProcessing v2's RuntimeUtilities: the full-screen blit draws nothing.
namespace UnityEngine.Rendering.PostProcessing
{
    public static class RuntimeUtilities
    {
        public static void BlitFullscreenTriangle(CommandBuffer cmd, RenderTargetIdentifier source, RenderTargetIdentifier destination, PropertySheet propertySheet, int pass)
        {
        }
    }
}
