/*
 * Mobile bloom with fog settings. Each frame it copies the inspector values into the material and
 * builds a blurred bloom texture by running pass 0 and then repeated pass 1 through temporary
 * render textures at fractions of the screen size. It binds the result as _BloomTex and composites
 * source to destination with pass 2. NumberOfPasses picks how many resize steps are chained, and a
 * BlurAmount of zero falls back to the single-pass path.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MobileBloom_Fog : MonoBehaviour
{

    public Material material;

    [Range(1, 5)]
    public int NumberOfPasses = 3;
    [Range(0, 5)]
    public float BlurAmount = 2f;
    public Color BloomColor = Color.white;
    [Range(0f, 5f)]
    public float BloomAmount = 1f;
    [Range(0f, 1f)]
    public float BloomThreshold = 0.2f;

    public float startDistance = -1f;
    public float contrast = 0.5f;

    /// <summary>
    /// Property IDs are resolved once per type, so the per-frame setters skip string lookups;
    /// _StartDistance and _Contrast below still go by name.
    /// </summary>
    private static readonly int blurAmountString = Shader.PropertyToID("_BlurAmount");
    private static readonly int bloomColorString = Shader.PropertyToID("_BloomColor");
    private static readonly int blAmountString = Shader.PropertyToID("_BloomAmount");
    private static readonly int thresholdString = Shader.PropertyToID("_Threshold");
    private static readonly int bloomTexString = Shader.PropertyToID("_BloomTex");

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetFloat(blurAmountString, BlurAmount);
        material.SetColor(bloomColorString, BloomColor);
        material.SetFloat(blAmountString, BloomAmount);
        material.SetFloat(thresholdString, BloomThreshold);

        // The start distance is shifted by ten times the contrast, so the defaults give -1 + 0.5 *
        // 10 = 4.
        material.SetFloat("_StartDistance", startDistance + (contrast * 10));
        material.SetFloat("_Contrast", contrast);

        // The branch that runs leaves the final bloom in buffer; buffer2 and buffer3 are
        // intermediates freed inside their own branch.
        RenderTexture buffer = null;

        // One pass: pass 0 writes the source into a half-resolution buffer with no blur steps.
        if (NumberOfPasses == 1 || BlurAmount == 0)
        {
            buffer = RenderTexture.GetTemporary(Screen.width / 2, Screen.height / 2, 0, source.format);
            Graphics.Blit(source, buffer, material, 0);
        }
        else if (NumberOfPasses == 2)
        {
            buffer = RenderTexture.GetTemporary(Screen.width / 2, Screen.height / 2, 0, source.format);
            RenderTexture buffer2 = RenderTexture.GetTemporary(Screen.width / 4, Screen.height / 4, 0, source.format);
            Graphics.Blit(source, buffer2, material, 0);
            Graphics.Blit(buffer2, buffer, material, 1);
            RenderTexture.ReleaseTemporary(buffer2);
        }
        else if (NumberOfPasses == 3)
        {
            // Three passes: pass 0 writes at quarter size, then pass 1 goes down to eighth size
            // and back up. On a 1920x1080 screen buffer is 480x270 and buffer2 is 240x135.
            buffer = RenderTexture.GetTemporary(Screen.width / 4, Screen.height / 4, 0, source.format);
            RenderTexture buffer2 = RenderTexture.GetTemporary(Screen.width / 8, Screen.height / 8, 0, source.format);
            Graphics.Blit(source, buffer, material, 0);
            Graphics.Blit(buffer, buffer2, material, 1);
            Graphics.Blit(buffer2, buffer, material, 1);
            RenderTexture.ReleaseTemporary(buffer2);
        }
        else if (NumberOfPasses == 4)
        {
            // Four passes goes through quarter and sixteenth sizes and ends at eighth size, the
            // smallest final buffer of all branches.
            buffer = RenderTexture.GetTemporary(Screen.width / 8, Screen.height / 8, 0, source.format);
            RenderTexture buffer2 = RenderTexture.GetTemporary(Screen.width / 16, Screen.height / 16, 0, source.format);
            RenderTexture buffer3 = RenderTexture.GetTemporary(Screen.width / 4, Screen.height / 4, 0, source.format);
            Graphics.Blit(source, buffer3, material, 0);
            Graphics.Blit(buffer3, buffer, material, 1);
            Graphics.Blit(buffer, buffer2, material, 1);
            Graphics.Blit(buffer2, buffer, material, 1);
            RenderTexture.ReleaseTemporary(buffer2);
            RenderTexture.ReleaseTemporary(buffer3);
        }
        else if (NumberOfPasses == 5)
        {
            buffer = RenderTexture.GetTemporary(Screen.width / 2, Screen.height / 2, 0, source.format);
            RenderTexture buffer2 = RenderTexture.GetTemporary(Screen.width / 4, Screen.height / 4, 0, source.format);
            RenderTexture buffer3 = RenderTexture.GetTemporary(Screen.width / 8, Screen.height / 8, 0, source.format);
            Graphics.Blit(source, buffer, material, 0);
            Graphics.Blit(buffer, buffer2, material, 1);
            Graphics.Blit(buffer2, buffer3, material, 1);
            Graphics.Blit(buffer3, buffer2, material, 1);
            Graphics.Blit(buffer2, buffer, material, 1);
            RenderTexture.ReleaseTemporary(buffer2);
            RenderTexture.ReleaseTemporary(buffer3);
        }

        material.SetTexture(bloomTexString, buffer);
        RenderTexture.ReleaseTemporary(buffer);

        // Pass 2 combines the full-resolution source with the bound _BloomTex into the
        // destination.
        Graphics.Blit(source, destination, material, 2);
    }
}
