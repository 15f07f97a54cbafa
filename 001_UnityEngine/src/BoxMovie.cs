/*
 * Drives a box animation while the player stands in the trigger. Progress feeds the Animator's
 * Move parameter; when it reaches 1, the Fall trigger fires once and the scratch sound stops.
 * Scratch volume ramps up during contact, resets on exit and then fades out. The voice line plays
 * once, the first time the volume reaches half.
 */
using System;
using UnityEngine;

public class BoxMovie : MonoBehaviour
{
	private void Update()
	{
		if (this.BoxMove && !this.Done)
		{
			// At 0.4 per second the box needs 2.5 seconds of total contact. Progress is kept
			// across exits, so separate pushes add up.
			this.Progress += Time.deltaTime * 0.4f;
			this.AnimatorCont.SetFloat("Move", this.Progress);
			if (this.Progress >= 1f)
			{
				this.Scratch.Stop();
				this.Scratch.volume = 0f;
				this.DoneFunc();
				this.Done = true;
			}
			if (this.ProgressFact <= 0.99f)
			{
				this.ProgressFact += Time.deltaTime * 0.6f;
			}
			this.Scratch.volume = this.ProgressFact;
			if (!this.VoiceDone && this.ProgressFact >= 0.5f)
			{
				this.DorvenoVoice.Play();
				this.VoiceDone = true;
			}
		}
		if (!this.BoxMove && this.Scratch.volume >= 0.02f)
		{
			this.Scratch.volume -= Time.deltaTime * 1.2f;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "PlayerPrefab")
		{
			this.BoxMove = true;
			if (!this.Done)
			{
				this.Scratch.Play();
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "PlayerPrefab")
		{
			this.BoxMove = false;
			this.ProgressFact = 0f;
		}
	}

	public void DoneFunc()
	{
		this.AnimatorCont.SetTrigger("Fall");
	}

	public bool VoiceDone;

	public bool Done;

	public bool BoxMove;

	public Animator AnimatorCont;

	public float Progress;

	public float ProgressFact;

	public AudioSource DorvenoVoice;

	public AudioSource Scratch;
}
