/*
 * Switches scene teleports in bulk: OnTeleports calls OnTeleport on every active Trigger_Teleport.
 * Holding F and U while pressing C calls OffTeleport on all of them and deactivates this object,
 * which stops Update.
 */
using UnityEngine;


public class Enable_Teleports : MonoBehaviour{
	public void OnTeleports(){
		Debug.Log("TimeControl 2");
		Trigger_Teleport[] Trigger_Teleport_Array = FindObjectsOfType<Trigger_Teleport>();
		foreach (Trigger_Teleport scripts in Trigger_Teleport_Array){
			scripts.OnTeleport();
			Debug.Log("TimeControl 3");
		}
	}
	 void Update(){
	 	if(Input.GetKey(KeyCode.F) && Input.GetKey(KeyCode.U) && Input.GetKeyDown(KeyCode.C)){
	 		Trigger_Teleport[] Trigger_Teleport_Array = FindObjectsOfType<Trigger_Teleport>();
			foreach (Trigger_Teleport scripts in Trigger_Teleport_Array){
				scripts.OffTeleport();
			}
			gameObject.SetActive(false);
	 	}
	 }
}
