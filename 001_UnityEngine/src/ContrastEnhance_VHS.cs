/*
 * Camera image effect that blurs a shrunken copy of the frame and combines it with the full frame
 * through a composite material. Each frame goes to half size, then to a third of full size (a
 * sixth when taller than 1080 px), and is blurred vertically then horizontally with the separable
 * blur material. The composite also gets the tuning values and, when GlitchVideo is on and a
 * VideoPlayer sits on this object, that player's frames as a VHS layer. _BlackScreenCopy comes
 * from the linked animation controller, or is 1 when none is linked.
 */
using UnityEngine.Video;
using UnityEngine;
using UnityEngine.PostProcessing;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Image Effects/Color Adjustments/Contrast Enhance VHS")]
public class ContrastEnhance_VHS : MonoBehaviour
{
	public PostpocessController_Animation PostControllerAnimat;
	public float intensity = 0.5f;
	public float threshhold;
	public float blurSpread = 1.0f;
	public Material separableBlurMaterial;
	public Material contrastCompositeMaterial;

	public Shader separableBlurShader;
	public Shader contrastCompositeShader;
	private RenderTexture color4a;

	//==VHS==
	public float Fish = 1.0f;
	public float BlueOffset = 0.5f;
	public bool GlitchVideo = true;
	private VideoPlayer _player;
	public float R_Chanel = 1.0f;
	public float G_Chanel = 1.0f;
	public float AddVHS_Level = 1.0f;
	
	private void Awake()
	{
		// Awake runs before the first frame, so these two values replace whatever the inspector
		// held for R_Chanel and G_Chanel.
		R_Chanel = 0.4f;
		G_Chanel = 0.4f;
	}

	void OnEnable()
	{
		if (GlitchVideo)
		{
			if (GetComponent<VideoPlayer>())
			{
				_player = GetComponent<VideoPlayer>();

				_player.isLooping = true;
				// In APIOnly mode the player draws nowhere by itself; its current frame is read
				// through _player.texture in OnRenderImage.
				_player.renderMode = VideoRenderMode.APIOnly;
				_player.audioOutputMode = VideoAudioOutputMode.None;
				_player.enabled = true;
				_player.Play();
			}
		}
	}

	/// <summary>
	/// GetComponent yields null when NewCamera has no such component, and OnRenderImage then falls
	/// back to a _BlackScreenCopy of 1.
	/// </summary>
	public void ChangePosteffectAnimatorForVHS(GameObject NewCamera)
	{
		PostControllerAnimat = NewCamera.GetComponent<PostpocessController_Animation>();
	}

	// Called by camera to apply image effect
	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		int rtW = source.width;
		int rtH = source.height;

		RenderTexture color8 = RenderTexture.GetTemporary(rtW / 2, rtH / 2, 0);

		Graphics.Blit(source, color8);

		// Example: a 1920x1080 source gives color8 at 960x540 and color4a at 640x360; a 3840x2160
		// source gives a 640x360 color4a, which the blur passes then write into 1280x720 targets.
		if (source.height <= 1080)
		{
			color4a = RenderTexture.GetTemporary(rtW / 3, rtH / 3, 0);
		}
		else
		{
			color4a = RenderTexture.GetTemporary(rtW / 6, rtH / 6, 0);
		}

		Graphics.Blit(color8, color4a);
		RenderTexture.ReleaseTemporary(color8);

		// The offset is one step in UV space: with blurSpread 1 and a 360 px tall texture it is
		// 1/360, so the first pass samples one texel apart vertically.
		separableBlurMaterial.SetVector("offsets", new Vector4(0.0f, blurSpread * 1.0f / color4a.height, 0.0f, 0.0f));
		RenderTexture color4b = RenderTexture.GetTemporary(rtW / 3, rtH / 3, 0);
		Graphics.Blit(color4a, color4b, separableBlurMaterial);
		RenderTexture.ReleaseTemporary(color4a);

		separableBlurMaterial.SetVector("offsets", new Vector4(blurSpread * 1.0f / color4a.width, 0.0f, 0.0f, 0.0f));
		color4a = RenderTexture.GetTemporary(rtW / 3, rtH / 3, 0);
		Graphics.Blit(color4b, color4a, separableBlurMaterial);
		RenderTexture.ReleaseTemporary(color4b);

		contrastCompositeMaterial.SetTexture("_MainTexBlurredVHS", color4a);
		contrastCompositeMaterial.SetFloat("intensity", intensity);
		contrastCompositeMaterial.SetFloat("threshhold", threshhold);
		contrastCompositeMaterial.SetFloat("Fish", Fish);
		contrastCompositeMaterial.SetFloat("BlueOffset", BlueOffset);
		contrastCompositeMaterial.SetFloat("_R_Chanel", R_Chanel);
		contrastCompositeMaterial.SetFloat("_G_Chanel", G_Chanel);
		contrastCompositeMaterial.SetFloat("_AddVHS_Level", AddVHS_Level);

		//VHS Effect
		if (GlitchVideo && _player != null)
		{
			// _player comes from OnEnable; without a VideoPlayer on this object it stays null and
			// the else branch turns the VHS layer off.
			contrastCompositeMaterial.SetTexture("_VHSTex", _player.texture);
			contrastCompositeMaterial.SetFloat("VHS_Intens", 1.0f);
			contrastCompositeMaterial.SetFloat("_timeUnscaled", Time.unscaledTime);
		}
		else
		{
			contrastCompositeMaterial.SetFloat("VHS_Intens", 0.0f);
		}

		// With no controller linked, _BlackScreenCopy is forced to 1 every frame.
		if (PostControllerAnimat == null)
		{
			contrastCompositeMaterial.SetFloat("_BlackScreenCopy", 1.0f);
		}

		if (PostControllerAnimat)
		{
			contrastCompositeMaterial.SetFloat("_BlackScreenCopy", PostControllerAnimat.BlackScreen);
		}


		Graphics.Blit(source, destination, contrastCompositeMaterial);
		// color4a is released only after the final blit, because the composite material samples it
		// as _MainTexBlurredVHS during that blit.
		RenderTexture.ReleaseTemporary(color4a);
	}

}
