/*
 * Moves whatever enters the trigger to TargetTeleport, choosing the method by the configured name.
 * A walking player is moved with its CharacterController switched off. A vehicle is moved through
 * the parent of the collider that entered. In river mode, a boat is moved together with the object
 * named PlayerPrefab. The trigger's renderer and colliders start off and are switched together by
 * OnTeleport and OffTeleport.
 */
using UnityEngine;

public class Trigger_Teleport : MonoBehaviour
{
	public string GO_Name = "PlayerPrefab";
	public bool CanTeleport = true;
	public Transform TargetTeleport;
	public Transform Player;
	public Transform TeleportGO;
	public bool River;
	public GameObject PlayerGO;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == this.GO_Name && this.CanTeleport)
		{
			if (!this.River)
			{
				// The entering name already equals GO_Name, so this selects by the configured
				// target; for a vehicle the collider sits on a child, hence its parent is moved.
				if (this.GO_Name != "Vehicle3")
				{
					this.Player = other.gameObject.transform;
					this.Teleport();
				}
				if (this.GO_Name == "Vehicle3")
				{
					this.Player = other.gameObject.transform.parent;
					this.TeleportCar();
				}
			}
			// A boat teleport needs both River and this name, so a river trigger set to any other
			// name does nothing.
			if (this.River && this.GO_Name == "Boat_Rigid")
			{
				this.Player = other.gameObject.transform;
				this.TeleportBoat();
			}
		}
	}

	private void Start()
	{
		// A Renderer is required here, while missing box or sphere colliders are simply skipped.
		base.gameObject.GetComponent<Renderer>().enabled = false;
		if (base.gameObject.GetComponent<BoxCollider>())
		{
			base.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		if (base.gameObject.GetComponent<SphereCollider>())
		{
			base.gameObject.GetComponent<SphereCollider>().enabled = false;
		}
	}

	public void OnTeleport()
	{
		base.gameObject.GetComponent<Renderer>().enabled = true;
		if (base.gameObject.GetComponent<BoxCollider>())
		{
			base.gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		if (base.gameObject.GetComponent<SphereCollider>())
		{
			base.gameObject.GetComponent<SphereCollider>().enabled = true;
		}
	}

	public void OffTeleport()
	{
		base.gameObject.GetComponent<Renderer>().enabled = false;
		if (base.gameObject.GetComponent<BoxCollider>())
		{
			base.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		if (base.gameObject.GetComponent<SphereCollider>())
		{
			base.gameObject.GetComponent<SphereCollider>().enabled = false;
		}
	}

	public void Teleport()
	{
		// Nothing moves while the player is in a car; the controller is disabled around the move
		// because an enabled CharacterController can override a direct position change.
		if (!this.Player.GetComponent<PlayerController>().InCar)
		{
			this.Player.gameObject.GetComponent<CharacterController>().enabled = false;
			this.Player.position = this.TargetTeleport.position;
			this.Player.gameObject.GetComponent<CharacterController>().enabled = true;
		}
	}

	public void TeleportCar()
	{
		this.Player.position = this.TargetTeleport.position;
	}

	public void TeleportBoat()
	{
		// The object named PlayerPrefab is found on each call and moved to the same target as the
		// boat.
		this.PlayerGO = GameObject.Find("PlayerPrefab");
		this.PlayerGO.transform.position = this.TargetTeleport.position;
		this.Player.position = this.TargetTeleport.position;
	}
}
