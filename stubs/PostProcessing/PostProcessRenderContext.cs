// Stand-in for PostProcessing v2's PostProcessRenderContext: what a renderer is given for one frame.
namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class PostProcessRenderContext
    {
        public CommandBuffer command { get; set; }

        public RenderTargetIdentifier source { get; set; }

        public RenderTargetIdentifier destination { get; set; }

        public PropertySheetFactory propertySheets { get; }
    }
}
