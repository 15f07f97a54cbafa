/*
 * Creates a child camera at the base camera's position that renders into SkyboxTexture, optionally
 * with Simple_BlurShader attached to blur that result. LateUpdate counts a timer down, and when it
 * runs out SettingsCamera matches the child's enabled state and field of view to the base camera.
 * The first sync comes after 0.2 s and later ones every 0.1 s.
 */
using UnityEngine;

public class SkyboxFog : MonoBehaviour
{
	// Can be customized and this further fog for Far distance
	public RenderTexture SkyboxTexture; // Place Here result (Skybox Cam)

	/*Описание работы:
		Надо поместить на камеру (базовая) SkyboxBlur.
		*/
	private float timer = 0.2f; // update
	private GameObject CamInst;
	private Camera Cam;
	private Transform CamTR;
	private Transform BaseCamTR;

	// New
	public bool blurEffect = true;

	void Start()
	{
		BaseCamTR = gameObject.transform;
		BaseCam = gameObject.GetComponent<Camera>();
		CamInst = new GameObject();
		CamInst.name = gameObject.name + "_Fog";
		CamTR = CamInst.transform;
		CamInst.AddComponent<Camera>();
		Cam = CamInst.GetComponent<Camera>();
		CamTR.parent = BaseCamTR;

		CamTR.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		CamTR.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		Cam.farClipPlane = 1.0f;
		Cam.useOcclusionCulling = false;
		Cam.allowHDR = false;
		Cam.allowMSAA = false;
		Cam.renderingPath = RenderingPath.VertexLit;
		// A culling mask of 0 renders no objects, so only the camera's cleared background reaches
		// the texture.
		Cam.cullingMask = 0;
		Cam.targetTexture = SkyboxTexture; // place for Render Texture Skybox Effect

		// New
		if (blurEffect)
		{
			CamInst.AddComponent<Simple_BlurShader>();
		}

	}

	public bool _UnscaledUpdate = false;

	void LateUpdate()
	{
		if (CamInst)
		{
			if (!_UnscaledUpdate)
			{
				timer -= Time.deltaTime;
			}
			else
			{
				// Unscaled time is used only in photo mode, and only when _UnscaledUpdate is set;
				// Player_Controller must then be assigned.
				if (!Player_Controller.Photomode_Mode)
				{
					timer -= Time.deltaTime;
				}
				else
				{
					timer -= Time.unscaledDeltaTime;
				}
			}
			
			if (timer <= 0)
			{
				SettingsCamera();
				timer = 0.1f;
			}
		}
	}

	public PlayerController Player_Controller;

	public void SettingsCamera()
	{
		if (BaseCam.enabled == true)
		{
			if (Cam.enabled == false)
			{
				Cam.enabled = true;
			}
			Cam.fieldOfView = BaseCam.fieldOfView;
		}
		if (BaseCam.enabled == false)
		{
			Cam.enabled = false;
		}
	}

	public Camera BaseCam; // Base camera
}
