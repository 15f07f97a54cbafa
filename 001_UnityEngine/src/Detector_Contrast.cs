/*
 * Runs the camera image through mat each frame, passing Yarkost and MaskText to its shader; on
 * enable it turns itself off when mat or its shader is missing or unsupported.
 */
using UnityEngine;


[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class Detector_Contrast : MonoBehaviour
{

	 public float Yarkost = 1f;

    public Material mat;
	 public Texture2D MaskText;



    void OnEnable()
    {
        if (null == mat || null == mat.shader || !mat.shader.isSupported)
            enabled = false;    
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
	 mat.SetFloat("_yarkost", Yarkost);

	 mat.SetTexture("_MaskText", MaskText);
        Graphics.Blit(source, destination, mat);
    }
}
