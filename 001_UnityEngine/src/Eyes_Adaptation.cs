/*
 * Tone maps the camera image from a luminance that adapts over time. Each frame the prepare pass
 * draws the source into an InitialSampling-square float texture. That texture is halved repeatedly
 * down to LuminanceGridSize, and the result goes into the persistent lumBuffer. The update pass
 * normally blends it in; a raw copy is used when the buffer is new or lost, or in the editor
 * outside play. The main pass then reads lumBuffer together with Key, White and Limit to write the
 * output. Start must run before rendering, since it creates the material.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Eyes_Adaptation : MonoBehaviour
{
    /// <summary>
    /// The halving ends exactly at LuminanceGridSize when InitialSampling is that size times a
    /// power of two. For example, 256 reaches 1 after eight halvings.
    /// </summary>
    public int InitialSampling = 256;
    public float AdaptationCoefficient = 0.01f;
    public float Key = 0.5f;
    public float White = 0.5f;
    public float Limit = 0.02f;
    /// <summary>
    /// Read only when lumBuffer is null, so a later change has no effect on an existing buffer.
    /// </summary>
    public int LuminanceGridSize = 1;
    public Shader Shader;
    /// <summary>
    /// Overwritten with AdaptationCoefficient at the end of every frame and never read here.
    /// </summary>
    public float Correction = 0.01f;
    private Camera mainCam;
    private Material material;
	
    private const int PASS_MAIN = 0;
    private const int PASS_DOWNSAMPLE = 1;
    private const int PASS_UPDATE = 2;
    private const int PASS_PREPARE = 3;
    
    /// <summary>
    /// Carries the adapted luminance from frame to frame. Unlike the temporaries, it is never
    /// released here.
    /// </summary>
    private RenderTexture lumBuffer;

    void Start()
    {
        mainCam = GetComponent<Camera>();
        // Adds DepthNormals with |=, which keeps any depth modes already requested.
        mainCam.depthTextureMode |= DepthTextureMode.DepthNormals;
        material = new Material(Shader);
    }
    
    [ImageEffectTransformsToLDR]
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        const RenderTextureFormat format = RenderTextureFormat.ARGBFloat;
        // Created lazily in ARGBFloat, so luminance values above 1 are kept.
        if (lumBuffer == null)
            lumBuffer = new RenderTexture(LuminanceGridSize, LuminanceGridSize, 0, format);
        RenderTexture initialDS = RenderTexture.GetTemporary(InitialSampling, InitialSampling, 0, format);
        Graphics.Blit(source, initialDS, material, PASS_PREPARE);
        
        // Each step halves the side with integer division and releases the texture it just read.
        // initialDS therefore always holds the newest, smallest result.
        for(int i = InitialSampling; i > LuminanceGridSize; i /= 2)
        {
            RenderTexture temp = RenderTexture.GetTemporary(i/2,i/2,0,format);
            Graphics.Blit(initialDS, temp, material, PASS_DOWNSAMPLE);
            RenderTexture.ReleaseTemporary(initialDS);
            initialDS = temp;
        }
        // A buffer that was never created, or whose contents were lost, is seeded straight from
        // the current measurement rather than blended.
        if (!lumBuffer.IsCreated())
        {
            Debug.Log("Luminance recreate");
            lumBuffer.Create();  
            Graphics.Blit(initialDS, lumBuffer);
        }
        else
        {
            material.SetFloat("_Adaptation", AdaptationCoefficient);
            // In edit mode without play, the measurement is copied directly, so the preview shows
            // the settled value with no adaptation.
            if (Application.isEditor && !Application.isPlaying)
                Graphics.Blit(initialDS, lumBuffer);
            else
                Graphics.Blit(initialDS, lumBuffer, material, PASS_UPDATE);
        }
        
        material.SetTexture("_LumTex", lumBuffer);
        material.SetFloat("_Key", Key);
        material.SetFloat("_White", White);
        material.SetFloat("_Limit", Limit);
        Graphics.Blit(source, destination, material, PASS_MAIN);
        Correction = AdaptationCoefficient;
        RenderTexture.ReleaseTemporary(initialDS);
    }
}
