/*
 * Wakes a Buratino_Controller when the object named PlayerPrefab enters this trigger, unless the
 * controller's DeadState is 1. It plays any queued unfreeze music once, hands the player's
 * transforms and KeyManager to the controller, enables it and starts its unfreeze. It then
 * disables the SphereCollider so the wake-up fires once.
 */
using UnityEngine;

public class Bot_Freeze : MonoBehaviour
{
	public void UnFreezeStart()
	{
		// UfreezeMusic is an index into Music, and a negative value means nothing is queued.
		// Resetting it to -1 stops the track from playing again on a later unfreeze.
		if (this.Player_Controller.CutSceneController.UfreezeMusic >= 0)
		{
			this.Player_Controller.CutSceneController.Music[this.Player_Controller.CutSceneController.UfreezeMusic].Play();
			this.Player_Controller.CutSceneController.UfreezeMusic = -1;
		}
		this.BuratinoController.TargetDorveno = this.Player_Controller.gameObject.transform;
		this.BuratinoController.Player_Controller = this.Player_Controller;
		this.BuratinoController.KeyManager = this.Player_Controller.KeyManager;
		this.BuratinoController.Target = this.Player_Controller.gameObject.transform;
		this.BuratinoController.Target_HeadPlayer = this.Player_Controller.PlayerCamera_TR;
		this.BuratinoController.enabled = true;
		this.BuratinoController.UnFreezeStart_Function();
		base.gameObject.GetComponent<SphereCollider>().enabled = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (this.BuratinoController && this.BuratinoController.DeadState != 1 && other.gameObject.name == "PlayerPrefab")
		{
			this.Player_Controller = other.gameObject.GetComponent<PlayerController>();
			this.UnFreezeStart();
		}
	}

	public Buratino_Controller BuratinoController;

	public PlayerController Player_Controller;
}
