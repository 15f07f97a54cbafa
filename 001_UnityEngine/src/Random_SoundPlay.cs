using System;
using UnityEngine;

public class Random_SoundPlay : MonoBehaviour
{
	public bool ChangeSource;
	public int ID;
	public int ID_Cash;
	public AudioSource Audio_Comp;
	public bool Random_Mode = true;
	public bool Random_Pitch = true;
	public bool ChangeClip = true;
	public AudioClip[] Audio_Clip;
	public AudioSource[] Audio_Source;
	private float Timer = 1f;
	public float Min_Diap = 1f;
	public float Max_Diap = 2f;

	private void Start()
	{
	}

	private void Update()
	{
		this.Timer -= Time.deltaTime;
		if (this.Timer <= 0f)
		{
			this.PlaySound();
			this.Timer = UnityEngine.Random.Range(this.Min_Diap, this.Max_Diap);
		}
	}

	public void PlaySound()
	{
		if (this.Random_Mode)
		{
			// The upper bound is exclusive, so any clip can be chosen here; one reroll
			// makes an immediate repeat less likely but still possible.
			this.ID = UnityEngine.Random.Range(0, this.Audio_Clip.Length);
			if (this.ID == this.ID_Cash)
			{
				this.ID = UnityEngine.Random.Range(0, this.Audio_Clip.Length);
			}
		}
		else
		{
			this.ID++;
			// The index wraps after the last entry, so the final clip or source is also
			// played in sequence mode.
			if (this.ChangeClip && this.ID >= this.Audio_Clip.Length)
			{
				this.ID = 0;
			}
			if (this.ChangeSource && this.ID >= this.Audio_Source.Length)
			{
				this.ID = 0;
			}
		}
		if (this.ChangeClip)
		{
			this.Audio_Comp.clip = this.Audio_Clip[this.ID];
			if (this.Random_Pitch)
			{
				this.Audio_Comp.pitch = UnityEngine.Random.Range(0.9f, 1f);
			}
			this.Audio_Comp.Play();
		}
		if (this.ChangeSource)
		{
			if (this.Random_Pitch)
			{
				this.Audio_Source[this.ID].pitch = UnityEngine.Random.Range(0.9f, 1f);
			}
			this.Audio_Source[this.ID].Play();
		}
		this.ID_Cash = this.ID;
	}
}
