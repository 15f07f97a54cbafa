/*
 * When the target object enters the trigger, plays the door's close sound, then ignores further
 * entries for 0.7 seconds by clearing CanSound in a coroutine.
 */
using System.Collections;
using UnityEngine;

public class Close_Door_Sound : MonoBehaviour
{
	public Base_Door_Script BaseDoor_Script;
	public GameObject TargetGO;
	public bool CanSound = true;
	private readonly WaitForSeconds wfs_07 = new WaitForSeconds(0.7f);

	private IEnumerator CanSound_Pause()
	{
		this.CanSound = false;
		yield return this.wfs_07;
		this.CanSound = true;
		yield break;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == this.TargetGO && this.CanSound)
		{
			base.StartCoroutine(this.CanSound_Pause());
			this.BaseDoor_Script.CloseSound();
		}
	}
}
