/*
 * Pixelation effect that can be pushed into a glitch. GlitchAct and GlitchActHard set the levels
 * to 1, request a sound and set them to 1 again after 0.1 seconds. Update decays the levels and
 * keeps a smoothed copy, and OnRenderImage enlarges the blocks while the glitch lasts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Effects/Pixelation_Glitch")]
[RequireComponent(typeof(Camera))]
[ImageEffectAllowedInSceneView]
public class Pixelation_Glitch : MonoBehaviour
{
    public float Range = 0.05f;
    private float Range1 = 0.05f;
    private float Range2 = 0.05f;
    public float Aspect;
    private float k;

    private Vector2 count;
    private Vector2 size;
    [Range(0, 1)]
    public float Glitch;
    private float GlitchHard;
    [Range(0, 1)]
    public float RedLevel;
    public Texture2D NoiseTex;
    
    public Shader _shader;
    public float GlitchLevel_Ref_ForSize;
    private Material mat;

    public PlayerController Player_Controller;

    void Update()
    {
        // Glitch falls one unit per second and GlitchHard three, so a hard glitch fades faster; a
        // final step can leave either slightly below zero.
        if (Glitch >= 0.001f) Glitch -= Time.deltaTime;
        if (GlitchHard >= 0.001f) GlitchHard -= Time.deltaTime * 3f;

        GlitchLevel_Ref_ForSize = Mathf.Lerp(GlitchLevel_Ref_ForSize, Glitch, Time.deltaTime * 6f);
        
    }

    public void GlitchAct()
    {
        Glitch = 1f;
        Player_Controller.Pixelation_Glitch_Sound(0);
        StartCoroutine(GlitchAct_Corut());
    }

    public void GlitchActHard()
    {
        GlitchHard = 1f;
        Glitch = 1f;
        Player_Controller.Pixelation_Glitch_Sound(1);
        StartCoroutine(GlitchActHard_Corut());
    }

    IEnumerator GlitchActHard_Corut()
    {
        yield return new WaitForSeconds(0.1f);

        GlitchHard = 1f;
        Glitch = 1f;
    }
    
    IEnumerator GlitchAct_Corut()
    {
        yield return new WaitForSeconds(0.1f);

        Glitch = 1f;
        
    }

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if (!mat) mat = new Material(_shader);

        // Count and size are recomputed only while Glitch is at least 0.01; otherwise the last
        // values are sent again.
        if(Glitch >= 0.01f)
        {
            // With Range 0.05, smoothed level 0 gives 0.1, about 102 blocks across, while level 1
            // gives -0.015, which the clamp raises to 0.01, about 10 blocks.
            Range1 = Range * (2 - GlitchLevel_Ref_ForSize * 2.3f);

            if (Range1 <= 0.01f) Range1 = 0.01f;
            Range2 = Range1 * 1024;
            k = Camera.main.aspect;
            Aspect = k;
            count = new Vector2(Range2, Range2 / k);
            size = new Vector2(1f / count.x, 1f / count.y);
            mat.SetTexture("_NoiseTex", NoiseTex);
        }
        
        mat.SetVector("BlockCount", count);
        mat.SetVector("BlockSize", size);
        mat.SetFloat("_Glitch", Glitch);
        mat.SetFloat("_GlitchHard", GlitchHard);
        mat.SetFloat("_RedLevel", RedLevel);
        
        Graphics.Blit(src, dest, mat, 0);

    }
}
