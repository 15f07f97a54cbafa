/*
 * Samples baked light probes at this object's position on a timer and keeps the downward-facing
 * light color, doubled. Each frame it eases the particle materials toward that color. Each sample
 * also hands the eased color to the player controller's visibility setter. With Light_Radial on,
 * it eases the contrast effect's occlusion light toward 1 while the flashlight object is active,
 * and toward 0 otherwise.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class LightProbes_Analize : MonoBehaviour
{
	public PlayerController Player_Controller;

	public float Timer;

	public float TimerRef;

	private Transform Pose;

	private Renderer Rend;

	private Color Col;

	public Color ColLerp;

	public Material[] ParticlesMaterial;

	[Header("  Light Radial ____________________________________________________________")]
	public bool Light_Radial;

	public Light Light_Radial_Comp;

	public Texture cashTexture;

	public Material ScreenCash_Mat;

	public float Level_R;

	public float TimerLightRadial;

	public Camera Cam;

	[Header("  PosteffectVariant ____________________________________________________________")]
	public ContrastEnhance_CS ContrastEnhance;

	public GameObject FlashlightGO;

	public float OcclusionLightLerp;

	private void Start()
	{
		Pose = base.gameObject.GetComponent<Transform>();
		Rend = base.gameObject.GetComponent<Renderer>();
	}

	private void LightDetect()
	{
		// Start must have cached Pose and Rend before the first sample.
		LightProbes.GetInterpolatedProbe(Pose.position, Rend, out var sh);
		Vector3[] directions = new Vector3[1]
		{
			new Vector3(0f, -1f, 0f)
		};
		Color[] results = new Color[1];
		sh.Evaluate(directions, results);
		// Example: a probe value of 0.3 per channel becomes 0.6.
		Col = results[0] * 2f;
		// The player receives ColLerp, the value smoothed over earlier frames, not the fresh
		// sample in Col.
		Player_Controller.Vizibled_Set(ColLerp);
	}

	private void Update()
	{
		if (ParticlesMaterial != null)
		{
			// Easing at 5 per second spreads each jump between samples over several frames.
			ColLerp = Color.Lerp(ColLerp, Col, Time.deltaTime * 5f);
			for (int i = 0; i < ParticlesMaterial.Length; i++)
			{
				ParticlesMaterial[i].SetColor("_LightProbeColor", ColLerp);
			}
		}
		if (Light_Radial)
		{
			if (FlashlightGO.activeSelf)
			{
				OcclusionLightLerp = Mathf.Lerp(OcclusionLightLerp, 1f, Time.deltaTime * 2f);
			}
			else
			{
				OcclusionLightLerp = Mathf.Lerp(OcclusionLightLerp, 0f, Time.deltaTime * 2f);
			}
			ContrastEnhance.OcclusionLight = OcclusionLightLerp;
		}
		Timer -= Time.deltaTime;
		if (Timer <= 0f)
		{
			LightDetect();
			Timer = TimerRef;
		}
	}
}
