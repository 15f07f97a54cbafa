/*
 * Plays random one-off sounds at random intervals: Update counts a timer down, and on expiry
 * SoundPlay picks a random source and clip, sets a random pitch and volume, plays it, and rearms
 * the timer for 3 to 6 seconds by default.
 */
using System;
using UnityEngine;

public class Random_Sound_SCP : MonoBehaviour
{
	private int _ID;
	public AudioSource[] Sounds;
	public AudioClip[] SoundsClip;
	private int _IDClip;
	private int _IDClipCash;
	public float TimerDiap1 = 3f;
	public float TimerDiap2 = 6f;
	public float BaseVolume = 1f;
	public float _Timer = 4f;

	private void Update()
	{
		this._Timer -= Time.deltaTime;
		if (this._Timer <= 0f)
		{
			this.SoundPlay();
			this._Timer = UnityEngine.Random.Range(this.TimerDiap1, this.TimerDiap2);
		}
	}

	public void SoundPlay()
	{
		this._ID = UnityEngine.Random.Range(0, this.Sounds.Length);
		this._IDClip = UnityEngine.Random.Range(0, this.SoundsClip.Length);
		// Up to two rerolls make repeating the previous clip less likely but still possible, and
		// with one clip it always repeats.
		if (this._IDClip == this._IDClipCash)
		{
			this._IDClip = UnityEngine.Random.Range(0, this.SoundsClip.Length);
		}
		if (this._IDClip == this._IDClipCash)
		{
			this._IDClip = UnityEngine.Random.Range(0, this.SoundsClip.Length);
		}
		this.Sounds[this._ID].clip = this.SoundsClip[this._IDClip];
		this.Sounds[this._ID].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		// Volume is BaseVolume scaled by 0.8 to 1, so a base of 0.5 gives 0.4 to 0.5.
		this.Sounds[this._ID].volume = UnityEngine.Random.Range(0.8f, 1f) * this.BaseVolume;
		this.Sounds[this._ID].Play();
		this._IDClipCash = this._IDClip;
	}
}
