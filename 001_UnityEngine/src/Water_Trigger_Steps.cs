/*
 * Drives the player's water behaviour while inside a water trigger. Entering switches step sounds
 * to water, can slow walking to 0.5 and, in splash mode, plays a splash effect and sound. Leaving
 * reverses the steps and the speed. While inside in splash mode, Update keeps the splash emitter
 * under the player's splash point and may fire particles every 0.3 s. Another object gets
 * InWaterOn and InWaterOff on its own enter and exit.
 */
using System;
using UnityEngine;

public class Water_Trigger_Steps : MonoBehaviour
{
	public PlayerController Player_Controller;
	public Transform Player_Controller_Tr;
	public string TargetName = "PlayerPrefab";
	public bool WaterSplashMode;
	public Transform WaterSplash;
	public Vector3 WaterSplashCash;
	public ParticleSystem WaterSplashPart;
	public AudioSource WaterSound;
	public bool InWater;
	public bool CanChangeSpeed;
	public float InWaterTimer = 0.3f;
	public GameObject Muravey_Rigid;
	public Buratino_Controller Muravey_Component;

	/// <summary>
	/// ID 1 switches steps to water and 0 switches them back; any other value does nothing.
	/// </summary>
	public void Action(int _ID)
	{
		if (_ID == 0)
		{
			this.Player_Controller.StepCategory_Water_Off();
		}
		if (_ID == 1)
		{
			this.Player_Controller.StepCategory_Water_On();
		}
	}

	public void SpawnPart()
	{
		// Particles fire only while the player is not sitting and moves at 0.2 or faster.
		if (!this.Player_Controller.SitState && this.Player_Controller.FactPlayerSpeed >= 0.2f)
		{
			this.WaterSplashPart.Play();
		}
	}

	public void WaterSplash_Transform()
	{
		// The splash point is cached on first use and fetched again only if it is null.
		if (this.Player_Controller_Tr == null)
		{
			this.Player_Controller_Tr = this.Player_Controller.WaterSplashPoint;
		}
		if (this.Player_Controller_Tr)
		{
			this.WaterSplashCash = this.WaterSplash.position;
			this.WaterSplashCash.x = this.Player_Controller_Tr.position.x;
			this.WaterSplashCash.z = this.Player_Controller_Tr.position.z;
			this.WaterSplash.position = this.WaterSplashCash;
		}
	}

	private void Update()
	{
		if (this.WaterSplashMode && this.InWater)
		{
			if (this.Player_Controller_Tr == null)
			{
				this.Player_Controller_Tr = this.Player_Controller.WaterSplashPoint;
			}
			if (this.Player_Controller_Tr)
			{
				this.WaterSplashCash = this.WaterSplash.position;
				this.WaterSplashCash.x = this.Player_Controller_Tr.position.x;
				this.WaterSplashCash.z = this.Player_Controller_Tr.position.z;
				this.WaterSplash.position = this.WaterSplashCash;
				// This timer counts only while a splash point exists; at 60 fps, 0.3 s is about 18
				// frames between particle bursts.
				this.InWaterTimer -= Time.deltaTime;
				if (this.InWaterTimer <= 0f)
				{
					this.SpawnPart();
					this.InWaterTimer = 0.3f;
				}
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// Both tests must pass, so a TargetName other than PlayerPrefab disables the player branch
		// entirely.
		if (other.gameObject.name == this.TargetName && other.gameObject.name == "PlayerPrefab")
		{
			this.Player_Controller = other.gameObject.GetComponent<PlayerController>();
			this.Action(1);
			this.WaterSplash_Transform();
			if (this.WaterSplashMode)
			{
				this.WaterSplashPart.Play();
				// If no sound was assigned, the source is taken from the splash particle object,
				// and a sound already playing is not restarted.
				if (!this.WaterSound && this.WaterSplashPart.GetComponent<AudioSource>())
				{
					this.WaterSound = this.WaterSplashPart.GetComponent<AudioSource>();
				}
				if (this.WaterSound && !this.WaterSound.isPlaying)
				{
					this.WaterSound.pitch = UnityEngine.Random.Range(0.8f, 1.1f);
					this.WaterSound.Play();
				}
			}
			if (this.CanChangeSpeed)
			{
				this.Player_Controller.Walk_Speed_Base = 0.5f;
			}
			this.InWater = true;
		}
		if (other.gameObject == this.Muravey_Rigid)
		{
			this.Muravey_Component.InWaterOn();
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == this.TargetName && other.gameObject.name == "PlayerPrefab")
		{
			this.Player_Controller = other.gameObject.GetComponent<PlayerController>();
			this.Action(0);
			if (this.CanChangeSpeed)
			{
				// Exit sets a fixed speed of 1 rather than the value from before entering.
				this.Player_Controller.Walk_Speed_Base = 1f;
			}
			this.InWater = false;
		}
		if (other.gameObject == this.Muravey_Rigid)
		{
			this.Muravey_Component.InWaterOff();
		}
	}
}
