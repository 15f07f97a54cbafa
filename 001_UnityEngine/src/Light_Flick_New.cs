/*
 * Animates a lamp in one of two modes. Mode 0 toggles the light at random intervals and eases the
 * main light toward the chosen level. It copies that level to the other lights and switches the
 * lamp meshes, volume light, flare and fog with it. Mode 1 pulses the lights and a glow material
 * with a ping-pong wave unless Default_OFF is set. Start captures the base colors that mode 0
 * scales.
 */
using UnityEngine;

public class Light_Flick_New : MonoBehaviour
{
	/// <summary>
	/// 0 selects random flicker and 1 selects the ping-pong glow. Any other value leaves Update
	/// doing nothing.
	/// </summary>
	public int MODE;

	public float Emission_Level = 1f;

	public Light LightGO;

	public Light LightGO2;

	public Light LightGO3;

	public AudioSource SoundFlick;

	[Header("   объемный свет____________________________________________________________")]
	public GameObject MeshVolumeLight_GO;

	/// <summary>
	/// Filled by the first Flick call from the first child of MeshVolumeLight_GO, so the volume
	/// light is not driven before then.
	/// </summary>
	private MeshRenderer MeshVolumeLight;

	[Header("   Флейр ____________________________________________________________")]
	public LensFlare Leens_Flare;

	private Color Leens_Flare_Color;

	[Header("   стекло  3 лода____________________________________________________________")]
	public MeshRenderer MeshLamp;

	public MeshRenderer MeshLamp2;

	public MeshRenderer MeshLamp3;

	[Header("   основной материал лампы   3 лода____________________________________________________________")]
	public MeshRenderer MeshLamp4;

	public MeshRenderer MeshLamp5;

	public MeshRenderer MeshLamp6;

	[Header("   стекло  3 лода____________________________________________________________")]
	private Color VolumeColor_Ref;

	private Color VolumeColor_Ref_Lamp;

	/// <summary>
	/// Target intensity for the main light: Intens_Max when on and 0 when off. LightOn_Float_Uni
	/// holds the same state as 1 or 0 for scaling colors.
	/// </summary>
	private float LightOn_Float;

	private float LightOn_Float_Uni;

	private float Timer = 0.1f;

	/// <summary>
	/// Starts true, so the first Flick turns the light off. After that the state alternates each
	/// time the timer runs out.
	/// </summary>
	private bool LightOn = true;

	public float Intens_Max = 3f;

	public float Max_Interval = 2f;

	public float Speed = 1f;

	private float PingPong_Level = 1f;

	public float PingPong_Speed = 1f;

	public float PingPong_MaterialMax = 1f;

	[Header("   Custom Color____________________________________________________________")]
	public bool CustomColor;

	public Color CustomColor_Flare;

	public Color CustomColor_Mesh;

	[Header("   Glow PingPong____________________________________________________________")]
	public bool Set_in_Mode_0;

	public Material PingPongMat;

	public bool Default_OFF;

	public ParticleSystem FogParticle;

	public ParticleSystem FogParticle2;

	public ParticleSystemRenderer FogParticle_Rend;

	public ParticleSystemRenderer FogParticle_Rend2;

	private void Start()
	{
		// Base colors are captured only in mode 0. With CustomColor, the inspector colors replace
		// the lamp's emission color and the flare color.
		if (MODE == 0)
		{
			if (!CustomColor)
			{
				if ((bool)MeshLamp)
				{
					VolumeColor_Ref_Lamp = MeshLamp.material.GetColor("_EmissionColor");
				}
				if ((bool)Leens_Flare)
				{
					Leens_Flare_Color = Leens_Flare.color;
				}
			}
			if (CustomColor)
			{
				if ((bool)MeshLamp)
				{
					VolumeColor_Ref_Lamp = CustomColor_Mesh;
				}
				if ((bool)Leens_Flare)
				{
					Leens_Flare_Color = CustomColor_Flare;
				}
			}
		}
		// With Default_OFF the glow material is zeroed once, and Update never drives mode 1
		// afterwards.
		if (MODE == 1 && Default_OFF)
		{
			PingPong_Level = 0f;
			PingPongMat.SetFloat("_Level", PingPong_Level);
		}
		if ((bool)FogParticle)
		{
			FogParticle_Rend = FogParticle.GetComponent<ParticleSystemRenderer>();
		}
		if ((bool)FogParticle2)
		{
			FogParticle_Rend2 = FogParticle2.GetComponent<ParticleSystemRenderer>();
		}
	}

	private void Update()
	{
		if (MODE == 1 && !Default_OFF)
		{
			// PingPong runs from 0 to 1 and back. For example, at speed 1 a time of 1.5 gives 0.5.
			// The lights get this level and the material gets it times PingPong_MaterialMax.
			PingPong_Level = Mathf.PingPong(Time.time * PingPong_Speed, 1f);
			PingPongMat.SetFloat("_Level", PingPong_Level * PingPong_MaterialMax);
			if ((bool)LightGO)
			{
				if (!LightGO.enabled)
				{
					LightGO.enabled = true;
				}
				LightGO.intensity = PingPong_Level;
			}
			if ((bool)LightGO2)
			{
				if (!LightGO2.enabled)
				{
					LightGO2.enabled = true;
				}
				LightGO2.intensity = PingPong_Level;
			}
			if ((bool)LightGO3)
			{
				if (!LightGO3.enabled)
				{
					LightGO3.enabled = true;
				}
				LightGO3.intensity = PingPong_Level;
			}
		}
		if (MODE != 0)
		{
			return;
		}
		Timer -= Time.deltaTime;
		if (Timer <= 0f)
		{
			Flick();
			// Flick has just flipped LightOn. An on state lasts 0.5·Speed to Max_Interval·Speed
			// seconds, and an off state only 0.05·Speed to 0.2·Speed, which gives short blackouts.
			if (LightOn)
			{
				Timer = Random.Range(0.5f * Speed, Max_Interval * Speed);
				LightOn_Float = Intens_Max;
				LightOn_Float_Uni = 1f;
			}
			else
			{
				Timer = Random.Range(0.05f * Speed, 0.2f * Speed);
				LightOn_Float = 0f;
				LightOn_Float_Uni = 0f;
			}
		}
		// LightGO must be assigned in mode 0, unlike the other lights. A factor of 25 per second
		// makes the intensity settle within a few frames.
		LightGO.intensity = Mathf.Lerp(LightGO.intensity, LightOn_Float, Time.deltaTime * 25f);
		if (Set_in_Mode_0 && (bool)PingPongMat)
		{
			if (LightGO.intensity >= 1f)
			{
				PingPongMat.SetFloat("_Level", 1f);
			}
			else
			{
				PingPongMat.SetFloat("_Level", LightGO.intensity);
			}
		}
		if ((bool)LightGO2)
		{
			LightGO2.intensity = LightGO.intensity;
		}
		if ((bool)LightGO3)
		{
			LightGO3.intensity = LightGO.intensity;
		}
		if ((bool)MeshVolumeLight)
		{
			MeshVolumeLight.material.SetColor("_ColorFlat", VolumeColor_Ref * LightOn_Float_Uni);
		}
		if ((bool)MeshLamp)
		{
			MeshLamp.material.SetColor("_EmissionColor", VolumeColor_Ref_Lamp * LightOn_Float_Uni);
			if ((bool)MeshLamp2)
			{
				MeshLamp2.material.SetColor("_EmissionColor", VolumeColor_Ref_Lamp * LightOn_Float_Uni);
			}
			if ((bool)MeshLamp3)
			{
				MeshLamp3.material.SetColor("_EmissionColor", VolumeColor_Ref_Lamp * LightOn_Float_Uni);
			}
			if ((bool)MeshLamp4)
			{
				MeshLamp4.material.SetColor("_EmissionColor", VolumeColor_Ref_Lamp * LightOn_Float_Uni);
			}
			if ((bool)MeshLamp5)
			{
				MeshLamp5.material.SetColor("_EmissionColor", VolumeColor_Ref_Lamp * LightOn_Float_Uni);
			}
			if ((bool)MeshLamp6)
			{
				MeshLamp6.material.SetColor("_EmissionColor", VolumeColor_Ref_Lamp * LightOn_Float_Uni);
			}
		}
		if ((bool)Leens_Flare)
		{
			Leens_Flare.color = Leens_Flare_Color * LightOn_Float_Uni;
		}
		if ((bool)FogParticle)
		{
			// Fog is hidden while intensity is 0.5 or less, so it vanishes with the light during
			// blackouts.
			if (LightGO.intensity <= 0.5f)
			{
				FogParticle_Rend.enabled = false;
			}
			else
			{
				FogParticle_Rend.enabled = true;
			}
		}
		if (!FogParticle2)
		{
			return;
		}
		if (LightGO.intensity <= 0.5f)
		{
			FogParticle_Rend2.enabled = false;
		}
		else
		{
			FogParticle_Rend2.enabled = true;
		}
	}

	/// <summary>
	/// Toggles the on/off state. Each toggle plays the flick sound at a random pitch between 0.9
	/// and 1.2, and the first toggle looks up the volume light renderer and its base color.
	/// </summary>
	public void Flick()
	{
		if ((bool)SoundFlick)
		{
			SoundFlick.pitch = Random.Range(0.9f, 1.2f);
			SoundFlick.Play();
		}
		if ((bool)MeshVolumeLight_GO && MeshVolumeLight == null)
		{
			MeshVolumeLight = MeshVolumeLight_GO.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
			VolumeColor_Ref = MeshVolumeLight.material.GetColor("_ColorFlat");
		}
		LightOn = !LightOn;
	}
}
