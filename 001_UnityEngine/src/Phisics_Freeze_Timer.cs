/*
 * Freezes, parks and releases a fixed set of Rigidbodies. Freeze_Act is a one-second reset that
 * stops motion and then frees the bodies. Freeze_Hard holds them until UnFreeze_All.
 * CollisionChain_Off changes their layer and freezes them five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Phisics_Freeze_Timer : MonoBehaviour
{
	public Rigidbody[] Body;
	
	public void Freeze_Act()
	{
		foreach (Rigidbody rigidbody in Body)
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			rigidbody.Sleep();
		}
		StartCoroutine(Freeze_Act_Corut());
	}

	public void Freeze_Hard()
	{
		foreach (Rigidbody rigidbody in Body)
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			rigidbody.Sleep();
		}
	}

	public void UnFreeze_All()
	{
		foreach (Rigidbody rigidbody in Body)
		{
			rigidbody.constraints =  RigidbodyConstraints.None;
			rigidbody.WakeUp();
		}
	}

	/// <summary>
	/// After the pause, velocities are zeroed again and transforms synced before constraints are
	/// lifted, so the bodies restart from rest.
	/// </summary>
	IEnumerator Freeze_Act_Corut()
	{
		yield return new WaitForSeconds(1f);
		foreach (Rigidbody rigidbody in Body)
		{
			rigidbody.WakeUp();
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
            Physics.SyncTransforms();
			rigidbody.constraints = RigidbodyConstraints.None;
		}
	}

	public void CollisionChain_Off()
	{
		foreach (Rigidbody rigidbody in Body)
		{
			rigidbody.gameObject.layer = 2; // Ignore Raycast Layer
		}
		StartCoroutine(To_Freeze());
	}

	IEnumerator To_Freeze()
	{
		yield return new WaitForSeconds(5);
		foreach (Rigidbody rigidbody in Body)
		{
			rigidbody.constraints =  RigidbodyConstraints.FreezeAll;
			rigidbody.Sleep();
		}
		yield break;
	}
}
