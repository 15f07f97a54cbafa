/*
 * Combines bloom, tonemapping, aberration and fog in one material with four passes. Pass 0 makes a
 * thresholded quarter-size copy of the frame. Passes 1 and 2 then blur it by halving and doubling
 * its size blurIterations minus one times each. The result goes in as _BloomTex, with the scene
 * fog settings, to pass 3, which writes the destination. Each temporary texture is released once
 * the next one replaces it, and the last one is released after the final blit.
 */
using UnityEngine;


[ImageEffectAllowedInSceneView]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Image Effects/MyUniversalPosteffect")]
public class MyUniversalPosteffect : MonoBehaviour {
    [Range(0f, 1.5f)]
    public float threshold = 0.25f;
    [Range(0f, 4f)]
    public float intensity = 1.0f;
    [Range(0.25f, 5.5f)]
    public float blurSize = 1.0f;
    [Range(1, 4)]
    public int blurIterations = 2;

    [Header(" Fog________________________________________________________")]
    [Range(0.0f, 1)]
    public float SkyBoxLevel = 1;
    public bool FogDraw = true;
    [Header(" TONEMAP________________________________________________________")]

    [Range(0.00f, 5.0f)]
    public float tonemapping = 0.25f;
    [Header(" ABERRATION________________________________________________________")]
    [Range(0.0f, 0.1f)]
    public float aberration = 0.1f;
    public Material fastBloomMaterial;
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Integer division truncates, so 1920x1080 gives 480x270.
        int rtW = source.width / 4;
        int rtH = source.height / 4;
        RenderTexture buffer = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);
        buffer.DiscardContents();

        // downsample
       

        fastBloomMaterial.SetFloat("_Spread", blurSize);
        fastBloomMaterial.SetVector("_ThresholdParams", new Vector2(1, -threshold));
        fastBloomMaterial.SetFloat("_tonemapping", tonemapping);
        fastBloomMaterial.SetFloat("_aberration", aberration);
        




        Graphics.Blit(source, buffer, fastBloomMaterial, 0);

        // With blurIterations 2, the image halves once to 240x135 and then doubles back to
        // 480x270. With 1, both loops are skipped. An odd size comes back a pixel smaller, for
        // example 135 becomes 67 and then 134.
        for (int i = 0; i < blurIterations - 1; i++)
        {
            RenderTexture buffer2 = RenderTexture.GetTemporary(buffer.width / 2, buffer.height / 2, 0, source.format);
            buffer2.DiscardContents();
            fastBloomMaterial.SetFloat("_Spread", blurSize);
            Graphics.Blit(buffer, buffer2, fastBloomMaterial, 1);

            RenderTexture.ReleaseTemporary(buffer);
            buffer = buffer2;

        }

        for (int i = 0; i < blurIterations - 1; i++)
        {
            RenderTexture buffer2 = RenderTexture.GetTemporary(buffer.width * 2, buffer.height *2 , 0, source.format);
            buffer2.DiscardContents();
            fastBloomMaterial.SetFloat("_Spread", blurSize);
            Graphics.Blit(buffer, buffer2, fastBloomMaterial, 2);

            RenderTexture.ReleaseTemporary(buffer);
            buffer = buffer2;

        }

        

       

        fastBloomMaterial.SetFloat("_Density", RenderSettings.fogDensity);
        fastBloomMaterial.SetFloat("_Start", RenderSettings.fogStartDistance);
        fastBloomMaterial.SetFloat("_End", RenderSettings.fogEndDistance);
        fastBloomMaterial.SetFloat("_SkyBoxLevel", SkyBoxLevel);
        Color f = RenderSettings.fogColor;
        fastBloomMaterial.SetColor("_FogColor", f);
        if (!Application.isPlaying) {
            
            fastBloomMaterial.SetColor("_FogColor", f);
            fastBloomMaterial.SetFloat("_EditorMode",1); }


        // The bool becomes 1 or 0 because the material only takes a float here.
        float FD = 1;
        if (FogDraw) {
            FD = 1;
        }else
        {
            FD = 0;
        }
        fastBloomMaterial.SetFloat("_FogDraw", FD);
        fastBloomMaterial.SetFloat("_BloomIntensity", intensity);
        // The blurred buffer is still bound while pass 3 reads it. That is why it is released only
        // after the final blit.
        fastBloomMaterial.SetTexture("_BloomTex", buffer);
        Graphics.Blit(source, destination, fastBloomMaterial, 3);

        RenderTexture.ReleaseTemporary(buffer);


    }
}
