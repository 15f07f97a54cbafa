/*
 * When an object named Rigidbody_Spider enters, activates Barrier if it is assigned, and otherwise
 * element 56 of the cut-scene controller's Elements_Act.
 */
using UnityEngine;

public class Spider_NPC_Trigger : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Rigidbody_Spider")
		{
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

	public CutScene_Controller CutScene_ContComp;

	public GameObject Barrier;
}
