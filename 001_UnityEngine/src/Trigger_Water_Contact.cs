/*
 * Handles water contact for four tracked bodies and for the player's head. In wheel mode, a body
 * entering starts its splash particles and marks it in contact. Update then keeps that emitter
 * under the body on x and z every frame, and exiting stops the particles. Every enter in this mode
 * plays a splash, alternating between two audio sources. Separately, the player camera entering
 * while the player is dead turns on a water blur.
 */
using UnityEngine;

public class Trigger_Water_Contact : MonoBehaviour
{
	public CutScene_Controller CutScene_ContComp;
	public bool KolesoWater;
	/// <summary>
	/// Body, BodyContact, ParticleWaterTR and ParticleWater are matched by index, and in wheel mode
	/// each needs at least four entries.
	/// </summary>
	public GameObject[] Body;
	public bool[] BodyContact;
	public Transform[] ParticleWaterTR;
	public ParticleSystem[] ParticleWater;
	private Vector3 ParticleTR_Cash;
	public bool ContactPlayerHead;
	public bool SoundVar;
	public AudioClip SplashSound;
	public AudioSource SplashSound1;
	public AudioSource SplashSound2;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.KolesoWater)
		{
			if (this.BodyContact[0])
			{
				// Only x and z follow the body; the emitter keeps its own height.
				this.ParticleTR_Cash = this.ParticleWaterTR[0].position;
				this.ParticleTR_Cash.x = this.Body[0].transform.position.x;
				this.ParticleTR_Cash.z = this.Body[0].transform.position.z;
				this.ParticleWaterTR[0].position = this.ParticleTR_Cash;
			}
			if (this.BodyContact[1])
			{
				this.ParticleTR_Cash = this.ParticleWaterTR[1].position;
				this.ParticleTR_Cash.x = this.Body[1].transform.position.x;
				this.ParticleTR_Cash.z = this.Body[1].transform.position.z;
				this.ParticleWaterTR[1].position = this.ParticleTR_Cash;
			}
			if (this.BodyContact[2])
			{
				this.ParticleTR_Cash = this.ParticleWaterTR[2].position;
				this.ParticleTR_Cash.x = this.Body[2].transform.position.x;
				this.ParticleTR_Cash.z = this.Body[2].transform.position.z;
				this.ParticleWaterTR[2].position = this.ParticleTR_Cash;
			}
			if (this.BodyContact[3])
			{
				this.ParticleTR_Cash = this.ParticleWaterTR[3].position;
				this.ParticleTR_Cash.x = this.Body[3].transform.position.x;
				this.ParticleTR_Cash.z = this.Body[3].transform.position.z;
				this.ParticleWaterTR[3].position = this.ParticleTR_Cash;
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (this.KolesoWater)
		{
			if (other.gameObject == this.Body[0])
			{
				this.BodyContact[0] = true;
				this.ParticleWater[0].Play();
			}
			if (other.gameObject == this.Body[1])
			{
				this.BodyContact[1] = true;
				this.ParticleWater[1].Play();
			}
			if (other.gameObject == this.Body[2])
			{
				this.BodyContact[2] = true;
				this.ParticleWater[2].Play();
			}
			if (other.gameObject == this.Body[3])
			{
				this.BodyContact[3] = true;
				this.ParticleWater[3].Play();
			}
			// The toggle flips on every enter in this mode, including objects that match no body,
			// so successive splashes alternate between the two sources.
			this.SoundVar = !this.SoundVar;
			if (this.SoundVar)
			{
				this.SplashSound1.PlayOneShot(this.SplashSound, 1f);
			}
			else
			{
				this.SplashSound2.PlayOneShot(this.SplashSound, 1f);
			}
		}
		// Every reference in this chain must be set. The blur is only switched on here and is
		// never turned off on exit.
		if (this.ContactPlayerHead && other.gameObject.name == "PlayerCamera" && this.CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.DamageController.Dead)
		{
			this.CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.WaterBlur.SetActive(true);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (this.KolesoWater)
		{
			if (other.gameObject == this.Body[0])
			{
				this.BodyContact[0] = false;
				this.ParticleWater[0].Stop();
			}
			if (other.gameObject == this.Body[1])
			{
				this.BodyContact[1] = false;
				this.ParticleWater[1].Stop();
			}
			if (other.gameObject == this.Body[2])
			{
				this.BodyContact[2] = false;
				this.ParticleWater[2].Stop();
			}
			if (other.gameObject == this.Body[3])
			{
				this.BodyContact[3] = false;
				this.ParticleWater[3].Stop();
			}
		}
	}
}
