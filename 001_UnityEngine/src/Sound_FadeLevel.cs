/*
 * Fades an AudioSource by flags set from outside: SoundOff fades down and can stop the source,
 * SoundOn fades up to just below MaxLevel, and SoundLow lowers the volume to SoundLowLevel, each
 * flag clearing itself once its target is reached.
 */
using UnityEngine;

public class Sound_FadeLevel : MonoBehaviour
{
	public AudioSource Sound;
	public bool SoundOff;
	public bool SoundOn;
	public bool Start_Off;
	public float Sound_Fade_Speed = 1f;
	public bool StopWhen_Off = true;
	public float MaxLevel = 1f;
	public float SoundOnLevel = 1f;
	public float SoundLowLevel = 1f;
	public bool SoundLow;
	public float SoundLow_Speed = 1f;

	private void Start()
	{
	}

	private void OnEnable()
	{
		// Silencing on enable lets a later SoundOn fade bring the sound in from zero.
		if (this.Start_Off)
		{
			this.Sound.volume = 0f;
		}
	}

	private void Update()
	{
		if (this.SoundOff && this.Sound.isPlaying)
		{
			if (this.Sound.volume >= 0.01f)
			{
				this.Sound.volume -= Time.deltaTime * this.Sound_Fade_Speed;
			}
			// The check follows the step in the same frame, so the flag clears on the frame the
			// volume reaches 0.01 or below.
			if (this.Sound.volume <= 0.01f)
			{
				if (this.StopWhen_Off)
				{
					this.Sound.Stop();
				}
				this.SoundOff = false;
			}
		}
		if (this.SoundOn && this.Sound.isPlaying)
		{
			if (this.Sound.volume <= this.MaxLevel - 0.02f)
			{
				this.Sound.volume += Time.deltaTime * this.Sound_Fade_Speed;
			}
			if (this.Sound.volume >= this.MaxLevel - 0.02f)
			{
				this.SoundOn = false;
			}
		}
		// Unlike the other two fades, this one runs whether or not the source is playing, at 0.3 ×
		// SoundLow_Speed per second.
		if (this.SoundLow)
		{
			if (this.Sound.volume >= this.SoundLowLevel)
			{
				this.Sound.volume -= Time.deltaTime * 0.3f * this.SoundLow_Speed;
			}
			if (this.Sound.volume <= this.SoundLowLevel)
			{
				this.SoundLow = false;
			}
		}
	}
}
