/*
 * Every 0.1 s of real time, stops the projector video when the time scale is 0.1 or less and
 * restores normal speed at 0.9 or more. Between those values the last speed is kept.
 */
using UnityEngine;
using UnityEngine.Video;

public class VideoPlayScript : MonoBehaviour
{
	public VideoPlayer VideoProjector;
	public float _Timer = 0.1f;

	private void Update()
	{
		// Unscaled time keeps this check running while the time scale is zero.
		this._Timer -= Time.unscaledDeltaTime;
		if (this._Timer <= 0f)
		{
			this.CheckTime();
			this._Timer = 0.1f;
		}
	}

	public void CheckTime()
	{
		if (Time.timeScale >= 0.9f)
		{
			this.VideoProjector.playbackSpeed = 1f;
		}
		if (Time.timeScale <= 0.1f)
		{
			this.VideoProjector.playbackSpeed = 0f;
		}
	}

	public void PlayVideo()
	{
		this.VideoProjector.Play();
	}

	public void StopVideo()
	{
		this.VideoProjector.Stop();
	}
}
