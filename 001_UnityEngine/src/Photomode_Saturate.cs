/*
 * Camera image effect whose parameters Photo_Mode sets. Each frame it passes Yarkost, the
 * BlackWhite, Cinema and Border weights, the border texture and a time phase to mat, then blits
 * through it. It also switches a VHS effect and a VideoPlayer together, and VHS_Bool records the
 * choice so VHS_Effect_Check can restore it.
 */
using UnityEngine;
using UnityEngine.Video;

[RequireComponent (typeof(Camera))]
[ExecuteInEditMode]
public class Photomode_Saturate : MonoBehaviour
{
    public Material mat;
    public float Yarkost = 1f;

    public VHSPostProcessEffect VHS_Effect;

    public VideoPlayer Video_Player;
    public bool VHS_Bool;

    public float BlackWhite;
    public float Cinema;
    public float Border;
    public Texture2D BorderText;

    public void VHS_Effect_On () {
        Video_Player.enabled = true;
        VHS_Effect.enabled = true;
        VHS_Bool = true;
	}
	public void VHS_Effect_Off () {
        VHS_Effect.enabled = false;
        Video_Player.enabled = false;
        VHS_Bool = false;
	}

	/// <summary>
	/// Turns both off but leaves VHS_Bool set, so a later VHS_Effect_Check turns them back on.
	/// </summary>
	public void VHS_Effect_FastOff(){
        VHS_Effect.enabled = false;
        Video_Player.enabled = false;
	}

	public void VHS_Effect_Check() {
		
		if (VHS_Bool) {
			VHS_Effect_On ();
		}
	}

    void OnEnable()
    {
        // Disables the component when the material or shader is missing or unsupported, so
        // OnRenderImage never runs with a null mat.
        if (null == mat || null == mat.shader || !mat.shader.isSupported)
            enabled = false;
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        mat.SetFloat("_yarkost", Yarkost);

        mat.SetFloat("_BlackWhite", BlackWhite);
        mat.SetFloat("_Cinema", Cinema);
        mat.SetFloat("_Border", Border);
        mat.SetTexture("_BorderText", BorderText);

        // Real time since startup keeps advancing while timeScale is 0. The phase reaches 1 after
        // 20 seconds.
        float _Time =  Time.realtimeSinceStartup;
        mat.SetFloat("_Phase",  _Time / 20f);
        Graphics.Blit(source, destination, mat);
    }
}
