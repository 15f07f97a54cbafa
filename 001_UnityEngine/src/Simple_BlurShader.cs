/*
 * Full-screen blur: Start looks up the shader by name to build a material, and each frame is
 * blitted through it, or copied unchanged when the shader was not found.
 */
using UnityEngine;


public class Simple_BlurShader : MonoBehaviour
{
	public Shader blurShader;
	private Material blurMaterial;

	void Start()
	{

		Shader blurShader0 = Shader.Find("Custom/Simple_BlurShader");
		if (blurShader0 != null)
		{
			blurMaterial = new Material(blurShader0);
		}
		else
		{
			Debug.LogError("Шейдер Custom/BlurShader не найден!");
		}

	}

	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if (blurMaterial != null)
		{
			Graphics.Blit(source, destination, blurMaterial);
		}
		else
		{
			Graphics.Blit(source, destination);
		}
	}
}
