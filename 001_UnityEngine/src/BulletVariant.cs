/*
 * Holds bullet-variant objects and impact particle systems. AllOff hides every variant, and each
 * play method activates its particle object before playing it.
 */
using UnityEngine;

public class BulletVariant : MonoBehaviour
{
	private void Start()
	{
	}

	public void AllOff()
	{
		foreach (GameObject gameObject in this.BulletsVar)
		{
			gameObject.SetActive(false);
		}
	}

	public void WaterSplash_Play()
	{
		// The object is activated first because a particle system on an inactive GameObject does
		// not play.
		this.WaterSplash.gameObject.SetActive(true);
		this.WaterSplash.Play();
	}

	public void Blood_Smoke_Play()
	{
		this.Blood_Smoke.gameObject.SetActive(true);
		this.Blood_Smoke.Play();
	}

	public void SnowSplash_Play()
	{
		this.SnowSplash.gameObject.SetActive(true);
		this.SnowSplash.Play();
	}

	public void SnowSplashTool_Play()
	{
		this.SnowSplashTool.gameObject.SetActive(true);
		this.SnowSplashTool.Play();
	}

	public GameObject[] BulletsVar;

	public ParticleSystem WaterSplash;

	public ParticleSystem SnowSplash;

	public ParticleSystem SnowSplashTool;

	public ParticleSystem Blood_Smoke;
}
