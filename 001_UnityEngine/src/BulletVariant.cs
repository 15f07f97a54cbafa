using UnityEngine;

// Token: 0x020008E1 RID: 2273
public class BulletVariant : MonoBehaviour
{
	// Token: 0x060049BE RID: 18878 RVA: 0x00008F2F File Offset: 0x0000732F
	private void Start()
	{
	}

	// Token: 0x060049BF RID: 18879 RVA: 0x0014A164 File Offset: 0x00148564
	public void AllOff()
	{
		// Hides every bullet variant; activate the needed one afterwards.
		foreach (GameObject gameObject in this.BulletsVar)
		{
			gameObject.SetActive(false);
		}
	}

	// Token: 0x060049C0 RID: 18880 RVA: 0x0014A194 File Offset: 0x00148594
	public void WaterSplash_Play()
	{
		// Each hit effect is activated before Play, since a particle system on an inactive object
		// does not play.
		this.WaterSplash.gameObject.SetActive(true);
		this.WaterSplash.Play();
	}

	// Token: 0x060049C1 RID: 18881 RVA: 0x0014A1B2 File Offset: 0x001485B2
	public void Blood_Smoke_Play()
	{
		this.Blood_Smoke.gameObject.SetActive(true);
		this.Blood_Smoke.Play();
	}

	// Token: 0x060049C2 RID: 18882 RVA: 0x0014A1D0 File Offset: 0x001485D0
	public void SnowSplash_Play()
	{
		this.SnowSplash.gameObject.SetActive(true);
		this.SnowSplash.Play();
	}

	// Token: 0x060049C3 RID: 18883 RVA: 0x0014A1EE File Offset: 0x001485EE
	public void SnowSplashTool_Play()
	{
		this.SnowSplashTool.gameObject.SetActive(true);
		this.SnowSplashTool.Play();
	}

	// Token: 0x04004B78 RID: 19320
	public GameObject[] BulletsVar;

	// Token: 0x04004B79 RID: 19321
	public ParticleSystem WaterSplash;

	// Token: 0x04004B7A RID: 19322
	public ParticleSystem SnowSplash;

	// Token: 0x04004B7B RID: 19323
	public ParticleSystem SnowSplashTool;

	// Token: 0x04004B7C RID: 19324
	public ParticleSystem Blood_Smoke;
}
