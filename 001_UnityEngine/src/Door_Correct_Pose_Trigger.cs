/*
 * Sets the linked door script's StrahovkaUpdate flag while an object named PlayerPrefab is inside
 * this trigger, and clears it on exit.
 */
using UnityEngine;

public class Door_Correct_Pose_Trigger: MonoBehaviour 
{
	public Base_Door_Script Door_Script;


	private void OnTriggerEnter(Collider other){   
		if (other.gameObject.name == "PlayerPrefab") {
			Door_Script.StrahovkaUpdate = true;
		}
	}
	private void OnTriggerExit(Collider other){  
		if (other.gameObject.name == "PlayerPrefab") {
			Door_Script.StrahovkaUpdate = false;
		}
	}

}
