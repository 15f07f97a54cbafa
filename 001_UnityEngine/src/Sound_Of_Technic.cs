/*
 * Plays interface and device sounds on request. One source swaps between the on and off clips, and
 * a second swaps between the select, enter and back clips, so each call replaces whatever clip
 * that source was playing. SoundUtiliteOn_Play alternates its pitch on every call.
 */
using UnityEngine;

public class Sound_Of_Technic : MonoBehaviour
{
	public AudioSource SoundOnOff;
	public AudioClip SoundOn_Clip;
	public AudioClip SoundOFF_Clip;
	public AudioSource SoundSelect;
	public AudioClip SoundSelect_Clip;
	public AudioClip SoundEnter_Clip;
	public AudioClip SoundBack_Clip;
	public AudioSource SoundUtiliteOn;
	public bool SoundVar = true;
	[Header(" Camera Projector  ____________________________________________________________")]
	public AudioSource Sound_Play_Loop;

	private void Start()
	{
	}

	public void SoundUtiliteOn_Play()
	{
		// SoundVar starts true, so the first call flips it to false and plays at pitch 1, the next
		// call at 0.8, and so on.
		this.SoundVar = !this.SoundVar;
		if (this.SoundVar)
		{
			this.SoundUtiliteOn.pitch = 0.8f;
		}
		else
		{
			this.SoundUtiliteOn.pitch = 1f;
		}
		this.SoundUtiliteOn.Play();
	}

	public void SoundOn_Func()
	{
		this.SoundOnOff.clip = this.SoundOn_Clip;
		this.SoundOnOff.Play();
	}

	public void SoundOff_Func()
	{
		this.SoundOnOff.clip = this.SoundOFF_Clip;
		this.SoundOnOff.Play();
	}

	public void SoundSelect_Func()
	{
		this.SoundSelect.clip = this.SoundSelect_Clip;
		this.SoundSelect.Play();
	}

	public void SoundEnter_Func()
	{
		this.SoundSelect.clip = this.SoundEnter_Clip;
		this.SoundSelect.Play();
	}

	public void SoundBack_Func()
	{
		this.SoundSelect.clip = this.SoundBack_Clip;
		this.SoundSelect.Play();
	}
}
