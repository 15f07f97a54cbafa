/*
 * Pressing H switches Unity's built-in screen-space shadow shader between SmartShadows and
 * SimpleShadows. The shader set at Start is kept in originalScreenSpaceShadowShader.
 */
using UnityEngine;

public class Set_Shadows_GlobalShader : MonoBehaviour 
{
	public bool ShaderVar;
	public Shader SmartShadows;
	public Shader SimpleShadows;
	public Shader originalScreenSpaceShadowShader;

	void Start () 
	{
		originalScreenSpaceShadowShader=UnityEngine.Rendering.GraphicsSettings.GetCustomShader(UnityEngine.Rendering.BuiltinShaderType.ScreenSpaceShadows);
	}
	
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.H))
		{
			// The flag flips first, so the first press selects SmartShadows.
			ShaderVar = !ShaderVar;
			if (ShaderVar)
			{
				UnityEngine.Rendering.GraphicsSettings.SetCustomShader(UnityEngine.Rendering.BuiltinShaderType.ScreenSpaceShadows, SmartShadows);
			}
			if (!ShaderVar)
			{
				UnityEngine.Rendering.GraphicsSettings.SetCustomShader(UnityEngine.Rendering.BuiltinShaderType.ScreenSpaceShadows, SimpleShadows);
			}
			
		}
	}

	public void SetShader()
	{
	}
}
