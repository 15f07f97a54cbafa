/*
 * Handles a fire's trigger zone for the object named PlayerPrefab. While the player is inside and
 * the fire is lit, it deals fire damage at most once per second. It also sets the frost system's
 * warmth flag to whether the fire is lit, and clears the flag when the player leaves.
 */
using System.Collections;
using UnityEngine;

public class Koster_Trigger : MonoBehaviour
{
	public bool Koster_Damage = true;

	public bool Koster_Teplo = true;

	private bool Pause;

	public ToolAction Tool_Action;

	public Frost_System FrostSystem;

	private void Start()
	{
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "PlayerPrefab" && Koster_Teplo)
		{
			FrostSystem.KosterTeplo = false;
		}
	}

	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject.name == "PlayerPrefab")
		{
			if (Koster_Damage && !Pause)
			{
				StartCoroutine(DamageKoster(other.gameObject));
			}
			if (Koster_Teplo)
			{
				if (Tool_Action.Koster_On)
				{
					FrostSystem.KosterTeplo = true;
				}
				if (!Tool_Action.Koster_On)
				{
					FrostSystem.KosterTeplo = false;
				}
			}
		}
	}

	private IEnumerator DamageKoster(GameObject _GO)
	{
		// Pause stops OnTriggerStay from starting another coroutine until the one-second wait
		// ends, even when no damage was dealt.
		Pause = true;
		if (Tool_Action.Koster_On)
		{
			_GO.GetComponent<PlayerController>().DamageController.DamageKoster();
		}
		yield return new WaitForSeconds(1f);
		Pause = false;
	}
}
