using System;
using UnityEngine;

// Token: 0x020008DF RID: 2271
public class BoxMovie : MonoBehaviour
{
	// Token: 0x060049B7 RID: 18871 RVA: 0x00149F90 File Offset: 0x00148390
	private void Update()
	{
		if (this.BoxMove && !this.Done)
		{
			// At 0.4 per second the push completes after 2.5 s of contact; progress is kept when
			// the player leaves.
			this.Progress += Time.deltaTime * 0.4f;
			this.AnimatorCont.SetFloat("Move", this.Progress);
			if (this.Progress >= 1f)
			{
				this.Scratch.Stop();
				this.Scratch.volume = 0f;
				this.DoneFunc();
				this.Done = true;
			}
			// Scratch volume ramps up at 0.6 per second and restarts from zero on each new
			// contact.
			if (this.ProgressFact <= 0.99f)
			{
				this.ProgressFact += Time.deltaTime * 0.6f;
			}
			this.Scratch.volume = this.ProgressFact;
			// The voice line plays once, the first time the volume ramp reaches half.
			if (!this.VoiceDone && this.ProgressFact >= 0.5f)
			{
				this.DorvenoVoice.Play();
				this.VoiceDone = true;
			}
		}
		// After the player leaves, the scratch fades out at 1.2 per second until under 0.02.
		if (!this.BoxMove && this.Scratch.volume >= 0.02f)
		{
			this.Scratch.volume -= Time.deltaTime * 1.2f;
		}
	}

	// Token: 0x060049B8 RID: 18872 RVA: 0x0014A099 File Offset: 0x00148499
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

	// Token: 0x060049B9 RID: 18873 RVA: 0x0014A0CA File Offset: 0x001484CA
	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "PlayerPrefab")
		{
			this.BoxMove = false;
			this.ProgressFact = 0f;
		}
	}

	// Token: 0x060049BA RID: 18874 RVA: 0x0014A0EE File Offset: 0x001484EE
	public void DoneFunc()
	{
		this.AnimatorCont.SetTrigger("Fall");
	}

	// Token: 0x04004B6B RID: 19307
	public bool VoiceDone;

	// Token: 0x04004B6C RID: 19308
	public bool Done;

	// Token: 0x04004B6D RID: 19309
	public bool BoxMove;

	// Token: 0x04004B6E RID: 19310
	public Animator AnimatorCont;

	// Token: 0x04004B6F RID: 19311
	public float Progress;

	// Token: 0x04004B70 RID: 19312
	public float ProgressFact;

	// Token: 0x04004B71 RID: 19313
	public AudioSource DorvenoVoice;

	// Token: 0x04004B72 RID: 19314
	public AudioSource Scratch;
}
