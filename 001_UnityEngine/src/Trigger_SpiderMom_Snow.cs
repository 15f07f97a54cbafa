/*
 * Counts enter minus exit events from the target object and keeps MomFinalSnow_Can on the NPC
 * animator event true while that count is above zero.
 */
using UnityEngine;

public class Trigger_SpiderMom_Snow : MonoBehaviour
{
	public GameObject _GO;
	public Buratino_Controller _Buratino_Controller;
	public NPC_Animator_Event NPCAnimatorEvent;
	public int triggerCount;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == this._GO)
		{
			if (this.triggerCount <= 0)
			{
				this.NPCAnimatorEvent.MomFinalSnow_Can = true;
			}
			this.triggerCount++;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject == this._GO)
		{
			this.triggerCount--;
			if (this.triggerCount <= 0)
			{
				this.NPCAnimatorEvent.MomFinalSnow_Can = false;
			}
		}
	}
}
