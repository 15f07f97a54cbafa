using UnityEngine;

// Token: 0x020008B9 RID: 2233
public class AnimationEvent_HandGlobal : MonoBehaviour
{
	// Token: 0x06004855 RID: 18517 RVA: 0x00144349 File Offset: 0x00142749
	public void PricelOn()
	{
		// Called by animation events to play the scope sounds.
		this.Player_SoundController.GunPricel_On();
	}

	// Token: 0x06004856 RID: 18518 RVA: 0x00144356 File Offset: 0x00142756
	public void PricelOff()
	{
		this.Player_SoundController.GunPricel_Off();
	}

	// Token: 0x06004857 RID: 18519 RVA: 0x00007E99 File Offset: 0x00006299
	public void PregradaOn()
	{
	}

	// Token: 0x06004858 RID: 18520 RVA: 0x00007E99 File Offset: 0x00006299
	public void PregradaOff()
	{
	}

	// Token: 0x040048F2 RID: 18674
	public Player_Sound_Controller Player_SoundController;
}
