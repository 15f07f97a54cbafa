/*
 * When an object named Boat_Rigid with a rigidbody hits this mine at a relative speed of 1.5 or
 * more, the mine passes the boat player's inventory and cutscene controllers to its damage
 * component. It then calls SosulkaDamage with 10.
 */
using UnityEngine;

public class MinaContact : MonoBehaviour
{
	public Damage_Prop _Damage_Prop;

	private void OnCollisionEnter(Collision other)
	{
		if (other.collider.gameObject.name == "Boat_Rigid" && other.rigidbody != null)
		{
			Vector3 relativeVelocity = other.relativeVelocity;
			if (relativeVelocity.magnitude >= 1.5f)
			{
				_Damage_Prop.InventarController = other.collider.gameObject.GetComponent<Boat_Script>().Player_Controller.InventarController;
				_Damage_Prop.CutSceneController = other.collider.gameObject.GetComponent<Boat_Script>().Player_Controller.CutSceneController;
				_Damage_Prop.SosulkaDamage(10f);
			}
		}
	}
}
