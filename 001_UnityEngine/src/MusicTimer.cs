/*
 * Sweeps a low-pass filter on the music: while the music plays, a timer flips MusicMode every
 * ChangePredel seconds, and every frame the cutoff moves toward _Filter_Min or _Filter_Max at 100
 * × MusicSpeed Hz per second.
 */
using UnityEngine;

public class MusicTimer : MonoBehaviour
{
	public AudioSource _Music;
	public AudioLowPassFilter _Music_LowPass;
	public float _Filter_Min;
	public float _Filter_Max;
	public float MusicSpeed = 1f;
	public float ChangePredel = 100f;
	public float MusicTime;
	public bool MusicMode;

	private void Start()
	{
	}

	private void Update()
	{
		if (this._Music.isPlaying)
		{
			this.MusicTime += Time.deltaTime;
			// The timer pauses while the music is stopped, but the filter sweep below keeps
			// running regardless.
			if (this.MusicTime >= this.ChangePredel)
			{
				this.MusicMode = !this.MusicMode;
				this.MusicTime = 0f;
			}
		}
		if (this.MusicMode)
		{
			if (this._Music_LowPass.cutoffFrequency >= this._Filter_Min)
			{
				this._Music_LowPass.cutoffFrequency -= Time.deltaTime * 100f * this.MusicSpeed;
			}
		}
		else if (this._Music_LowPass.cutoffFrequency <= this._Filter_Max)
		{
			this._Music_LowPass.cutoffFrequency += Time.deltaTime * 100f * this.MusicSpeed;
		}
	}
}
