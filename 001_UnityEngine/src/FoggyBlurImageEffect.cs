/*
 * Camera image effect that blurs a reduced copy of the image and then fogs it by depth. The copy
 * is blurred with alternating horizontal and vertical passes. Pass 1 then combines the sharp
 * source with the blurred buffer using fogStart, fogEnd and fogColor, so the camera is asked for
 * its depth texture. The material lives from OnEnable to OnDisable. Without it, frames pass
 * through unchanged.
 */
using UnityEngine;
using UnityEngine.Rendering;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class FoggyBlurImageEffect : MonoBehaviour
{   
	[Range(1, 8)]
	public int iterations = 3;
	[Range(0.5f, 8.0f)]
	public float blurSpread = 1.5f;
    public float fogStart = 10;
    public float fogEnd = 60;
    [Range(1, 8)]
	public int downsample = 4;
	public Shader blurFogShader;
	public Color fogColor = Color.gray;

	Material mat;
    Camera cam;

    void OnEnable()
    {
        cam = GetComponent<Camera>();
        cam.depthTextureMode |= DepthTextureMode.Depth;

        // Falls back to looking the shader up by name. If that also fails, mat stays null and
        // rendering just copies.
        if (blurFogShader == null)
        {
            blurFogShader = Shader.Find("Hidden/BlurFog");
        }

        if (blurFogShader)
        {
            mat = new Material(blurFogShader);
            // HideAndDontSave keeps this runtime material out of the scene and out of saves, so
            // OnDisable destroys it explicitly.
            mat.hideFlags = HideFlags.HideAndDontSave;
        }
    }

    void OnDisable ()
	{
		if( mat ) {
			DestroyImmediate( mat );
		}
	}

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
		if (mat == null) {
            Graphics.Blit(src, dest);
		}
		else {

			mat.SetFloat("_BlurSpread", blurSpread);
			mat.SetFloat("_FogStart", fogStart);
			mat.SetFloat("_FogEnd", fogEnd);
			mat.SetColor("_FogColor", fogColor);
			
			// Divides by downsample and then by 2 again. For example, a 1920-pixel width with
			// downsample 4 gives 240.
			int rtW = src.width / downsample/2;
			int rtH = src.height / downsample/2;
			RenderTexture buffer = RenderTexture.GetTemporary(rtW, rtH, 0, src.format);
			
			Graphics.Blit(src, buffer);

			RenderTexture rt = RenderTexture.GetTemporary(rtW, rtH, 0, src.format);
			for (int i = 0; i < iterations; i++)
			{
				// The step grows with each iteration: 1, 2 and 3 for three iterations. Each
				// iteration goes buffer to rt horizontally, then back to buffer vertically, so
				// buffer holds the result.
				float iterationOffs = (i * 1.0f);
				float stepSize = 1.0f + iterationOffs;

				Vector2 fDir = new Vector2( 1, 0 );
				mat.SetVector("_BlurDir", new Vector4(fDir.x, fDir.y, stepSize, 0));
				Graphics.Blit (buffer, rt, mat, 0);

				fDir = new Vector2(0, 1);
				mat.SetVector("_BlurDir", new Vector4(fDir.x, fDir.y, stepSize, 0));
				Graphics.Blit (rt, buffer, mat, 0);
			}	

			mat.SetTexture ("_BlurTex", buffer);
			mat.SetTexture("_MainTex", src);
			Graphics.Blit (src, dest, mat, 1);

			RenderTexture.ReleaseTemporary(buffer);
			RenderTexture.ReleaseTemporary(rt);
		}
    }
}
