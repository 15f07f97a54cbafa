/*
 * Keeps two snow particle systems at the player camera and fades them through shader floats on two
 * materials when the player is covered or in a car. Every 0.5 seconds it finds the camera and
 * player through Scene_Loaded, registers itself on the player, and sets the near-alpha target.
 * Every 0.1 seconds it stops or restarts emission based on UnderObstacle_Big. Each frame it eases
 * the alpha values into the materials. Snow on the hands builds or melts in steps on a slower
 * tick.
 */
using UnityEngine;

public class Snow_Connector_Particle : MonoBehaviour
{
	public PlayerController Player_Controller;
	public Transform Particle_TR;
	public ParticleSystem Particle_Comp;
	public ParticleSystem Particle_Comp2;
	public Transform Camera_TR;
	public SceneLoaded Scene_Loaded;

	float Timer;
	float Timer2;

	public float AlphaLevel = 1f;
	float AlphaLevel_Ref = 1f;
	float GlobalAlpha = 1f;

	public Material Particle_Mat_1;
	public Material Particle_Mat_2;

	bool PlayParticle = true;

	public Color SnowParticleColor;
	public float SecondUpdate;
	public float HandsSnowLevel;
	void Start()
	{
	}

    /// <summary>
    /// startColor affects only particles emitted after the change.
    /// </summary>
    public void ChangeColor(Color NewColor)
    {
        SnowParticleColor = NewColor;
        var main = Particle_Comp.main;
        main.startColor = SnowParticleColor;
        var main2 = Particle_Comp2.main;
        main2.startColor = SnowParticleColor;
    }

    public void RestartPlay()
    {
        Particle_Comp.Clear();
        Particle_Comp2.Clear();
        Particle_Comp.Play();
        Particle_Comp2.Play();
    }

	void Update()
	{
		Timer -= Time.deltaTime;
		if(Timer <= 0)
		{
			if(!Camera_TR)
				TargetSet();
			
			if(Player_Controller)
				AlphaAnalize();

			// Adds 0.1 per half-second tick, so the hands snow updates about every ten ticks,
			// roughly five seconds.
			SecondUpdate+=0.1f;
			if(SecondUpdate >= 1)
			{
				HandsSnow();
				SecondUpdate = 0;
			}
			Timer = 0.5f;
		}

		Timer2 -= Time.deltaTime;
		if(Timer2 <= 0)
		{
			Check_PlayStop();
			Timer2 = 0.1f;
		}

		if(Camera_TR)
			Particle_TR.position = Camera_TR.position;

		if(Player_Controller)
		{
			// Both fades ease at rate 3 per second. AlphaLevel follows the target that
			// AlphaAnalize and Check_PlayStop both write.
			AlphaLevel = Mathf.Lerp(AlphaLevel, AlphaLevel_Ref, Time.deltaTime*3);
			if(Particle_Mat_1)
				Particle_Mat_1.SetFloat("_NearAlpha_Level", AlphaLevel);
			if(Particle_Mat_2)
				Particle_Mat_2.SetFloat("_NearAlpha_Level", AlphaLevel);
			if(Player_Controller.UnderObstacle_Big == 1)
				GlobalAlpha = Mathf.Lerp(GlobalAlpha, 0, Time.deltaTime*3);
			if(Player_Controller.UnderObstacle_Big == 0)
				GlobalAlpha = Mathf.Lerp(GlobalAlpha, 1, Time.deltaTime*3);
		}
		Particle_Mat_1.SetFloat("_GlobalAlpha", GlobalAlpha);
		Particle_Mat_2.SetFloat("_GlobalAlpha", GlobalAlpha);
	}

	void Check_PlayStop()
	{
		if(Player_Controller)
		{
			// PlayParticle makes Stop and Play run only on transitions, not on every tick.
			if(Player_Controller.UnderObstacle_Big == 1 && PlayParticle)
			{
				Particle_Comp.Stop();
				Particle_Comp2.Stop();
				AlphaLevel_Ref = 0;
				PlayParticle = false;
			}

			if(Player_Controller.UnderObstacle_Big == 0 && PlayParticle == false)
			{
				Particle_Comp.Play();
				Particle_Comp2.Play();
				PlayParticle = true;
			}

		}
	}

	void AlphaAnalize()
	{
		if(Player_Controller.InCar || Player_Controller.UnderObstacleTrigger)
		{
			AlphaLevel_Ref = 0f;
		}
		else
		{
			AlphaLevel_Ref = 1;
		}

		if(Particle_Mat_1)
			Particle_Mat_1.SetFloat("_Dist", Player_Controller.UnderObstacleTrigger_Distance);
		
		if(Particle_Mat_2)
			Particle_Mat_2.SetFloat("_Dist", Player_Controller.UnderObstacleTrigger_Distance);
	}

	void TargetSet()
	{
		if(!Camera_TR)
		if(Scene_Loaded)
		if(Scene_Loaded.PlayerCamera_TR)
		{
			Player_Controller = Scene_Loaded.Menu_Script.Player_Controller;
			Camera_TR = Scene_Loaded.PlayerCamera_TR;
			Player_Controller.SnowConnector_Component = gameObject.GetComponent<Snow_Connector_Particle>();
		}
	}

	void HandsSnow()
	{
		if(Player_Controller)
		{
			// Snow rises by 0.1 while the player is exposed and falls by 0.1 while covered or in a
			// car. It stays within about 0 to 1 because each step is gated by the current level.
			if(AlphaLevel_Ref >= 0.9f)
			if(Player_Controller.UnderObstacle_Big == 0)
			if(HandsSnowLevel <= 0.9f)
				HandsSnowLevel+=0.1f;

			if(AlphaLevel_Ref <= 0.1f || Player_Controller.UnderObstacle_Big == 1)
			if(HandsSnowLevel >= 0.1f)
				HandsSnowLevel-=0.1f;

			Player_Controller.HandsMaterial.SetFloat("_Snow", HandsSnowLevel);
		}
	}
}
