/*
 * When an object named exactly Partner_Dron enters this trigger, copies the trigger's mode flags,
 * waiting and hard targets, and move speed onto that object's Partner_Dron component, switching
 * its steering for this zone.
 */
using UnityEngine;

public class Partner_trigger : MonoBehaviour
{
	public bool Target_Player_Mode;
	public bool Target_Player_Mode_RandomOffset;

	public bool Target_Waiting_Mode = true;
	public Transform Target_Waiting;
	[Header("____________________ ")]
	public float MoveSpeed = 5;

	[Header("____________________ ")]
	public bool Hard_Target_Mode;
	public Transform Hard_Target;

	/// <summary>
	/// Every field is copied as set, including null targets, so each trigger fully replaces the
	/// settings left by the previous one.
	/// </summary>
	public void  Act(GameObject _Object)
	{
		_Object.GetComponent<Partner_Dron>().Target_Waiting_Mode = Target_Waiting_Mode;

		_Object.GetComponent<Partner_Dron>().Target_Player_Mode = Target_Player_Mode;

		_Object.GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = Target_Player_Mode_RandomOffset;

		_Object.GetComponent<Partner_Dron>().Hard_Target_Mode = Hard_Target_Mode;

		_Object.GetComponent<Partner_Dron>().Target_Waiting = Target_Waiting;

		_Object.GetComponent<Partner_Dron>().Hard_Target = Hard_Target;

		_Object.GetComponent<Partner_Dron>().MoveSpeed = MoveSpeed;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Partner_Dron")
			Act(other.gameObject);	
	}
}
