/*
 * Makes a Buratino_Controller attack the player in two cases: both are inside this trigger, or the
 * player's Phonar object is active and both are within 2 units of the trigger. It records who
 * entered and refreshes distances once a second. While the condition holds and the player is
 * alive, it makes the controller hear, look at and hard-target the player, and calls its attack
 * every 0.3 seconds.
 */
using UnityEngine;

public class Trigger_BabkaAttack : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "PlayerCamera")
		{
			this.Player_TR = other.gameObject.transform;
			this.PlayerEnter = true;
			// The player is recognised by its camera collider, so the controller is taken from
			// PlayerCameraRigid_Collision, and Player_TR is the camera transform.
			this.Player_Controller = this.Player_TR.gameObject.GetComponent<PlayerCameraRigid_Collision>().Player_Controller;
		}
		if (other.gameObject.GetComponent<NPC_Connector>() && other.gameObject.GetComponent<NPC_Connector>().BuratinoController)
		{
			this.BuratinoController = other.gameObject.GetComponent<NPC_Connector>().BuratinoController;
			this.BabkaEnter = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "PlayerCamera")
		{
			this.PlayerEnter = false;
		}
		// Exit clears the entry flags but keeps the references, so the distance-based condition
		// can still fire afterwards.
		if (other.gameObject.GetComponent<NPC_Connector>() && other.gameObject.GetComponent<NPC_Connector>().BuratinoController)
		{
			this.BabkaEnter = false;
		}
	}

	private void Update()
	{
		this._Timer -= Time.deltaTime;
		// Distances start at 100 and update only once a second, so the 2-unit checks can react up
		// to a second late.
		if (this._Timer <= 0f)
		{
			if (this.BuratinoController)
			{
				this.Dist_ToBabka = Vector3.Distance(base.transform.position, this.BuratinoController.gameObject.transform.position);
			}
			if (this.Player_TR)
			{
				this.Dist_ToPlayer = Vector3.Distance(base.transform.position, this.Player_TR.position);
			}
			if (this.Player_TR && this.BuratinoController)
			{
				this.Dist_BabkaPlayer = Vector3.Distance(this.BuratinoController.gameObject.transform.position, this.Player_TR.position);
			}
			this._Timer = 1f;
		}
		if (this.PlayerEnter && this.BabkaEnter || (this.Player_Controller && this.Player_Controller.InventarController.PhonarGO.activeSelf && this.Dist_ToBabka <= 2f && this.Dist_ToPlayer <= 2f))
		{
			if (this.Player_TR && this.BuratinoController || (this.Player_Controller.InventarController.PhonarGO.activeSelf && this.Dist_ToBabka <= 2f && this.Dist_ToPlayer <= 2f))
			{
				if (this.Player_Controller && !this.Player_Controller.DamageController.Dead)
				{
					this.BuratinoController.BotHear(this.Player_TR.position);
					this.BuratinoController.LookRaycast_Cash = true;
					this.BuratinoController.LookRaycast = true;
					this.BuratinoController.Hard_Target_Mode = true;
					this.BuratinoController.Hard_Target = this.Player_Controller.gameObject.transform;
					this.BuratinoController.stopping_Distance_Cash = 0.6f;
					this.BuratinoController.Distance_Attack = 1.4f;
					if (this.Dist_BabkaPlayer <= 2f)
					{
						this.BuratinoController.LookAtUsHard = true;
					}
					// _TimerAttack starts at 0.4, so the first attack comes after 0.4 seconds of
					// the condition holding and then every 0.3 seconds. It is not reset when the
					// condition ends.
					this._TimerAttack -= Time.deltaTime;
					if (this._TimerAttack <= 0f)
					{
						this.BuratinoController.AttackFunc_FromTrigger();
						this._TimerAttack = 0.3f;
					}
				}
			}
		}
	}

	public bool BabkaEnter;

	public bool PlayerEnter;

	public Buratino_Controller BuratinoController;

	public Transform Player_TR;

	public PlayerController Player_Controller;

	public float _TimerAttack = 0.4f;

	public float _Timer = 1f;

	public float Dist_ToBabka = 100f;

	public float Dist_ToPlayer = 100f;

	public float Dist_BabkaPlayer = 100f;
}
