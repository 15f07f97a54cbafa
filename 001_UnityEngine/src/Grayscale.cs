/*
 * Registers a post-processing stack effect that runs after the stack and holds one 0–1 blend
 * value. Its renderer loads the hidden grayscale shader, sets _Blend and draws one fullscreen
 * triangle from source to destination with pass 0.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;

[Serializable]
[PostProcess(typeof(GrayscaleRenderer), PostProcessEvent.AfterStack, "Custom/Grayscale", true)]
public sealed class Grayscale : PostProcessEffectSettings
{
    [Range(0f, 1f), Tooltip("Grayscale effect intensity.")]
    public FloatParameter blend = new FloatParameter { value = 0.5f };
}

public sealed class GrayscaleRenderer : PostProcessEffectRenderer<Grayscale>
{
    public override void Render(PostProcessRenderContext context)
    {
        var sheet = context.propertySheets.Get(Shader.Find("Hidden/Custom/Grayscale"));
        sheet.properties.SetFloat("_Blend", settings.blend);
        RuntimeUtilities.BlitFullscreenTriangle(context.command, context.source, context.destination, sheet, 0);
    }
}
