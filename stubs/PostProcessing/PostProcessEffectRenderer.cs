// Stand-in for PostProcessing v2's PostProcessEffectRenderer<T>: the base that renders one effect with its settings.
namespace UnityEngine.Rendering.PostProcessing
{
    public abstract class PostProcessEffectRenderer<T> where T : PostProcessEffectSettings
    {
        // Given by the post-processing stack in the engine; settable here so that a caller can drive Render.
        public T settings { get; set; }

        public abstract void Render(PostProcessRenderContext context);
    }
}
