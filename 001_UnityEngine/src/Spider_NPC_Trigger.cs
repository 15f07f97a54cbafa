using UnityEngine;

// Token: 0x02000752 RID: 1874
public class Spider_NPC_Trigger : MonoBehaviour
{
	// Token: 0x06003F82 RID: 16258 RVA: 0x00126670 File Offset: 0x00124A70
	private void OnTriggerEnter(Collider other)
	{
		// Matched by object name, so renaming the spider's rigidbody object stops this trigger.
		if (other.gameObject.name == "Rigidbody_Spider")
		{
			// Without a Barrier set, element 56 of the cutscene controller is shown instead.
			if (this.Barrier == null)
			{
				this.CutScene_ContComp.Elements_Act[56].SetActive(true);
			}
			if (this.Barrier)
			{
				this.Barrier.SetActive(true);
			}
		}
	}

	// Token: 0x04003E4B RID: 15947
	public CutScene_Controller CutScene_ContComp;

	// Token: 0x04003E4C RID: 15948
	public GameObject Barrier;
}
