/*
 * Sets off the linked mine when the object named GO_Name or one named Drone enters. It takes an
 * Inventar_Controller from the cutscene chain or else from the entering object, hands it to
 * DamageProp, and calls TriggerExplode.
 */
using UnityEngine;

public class Mina_Trigger : MonoBehaviour
{
	public CutScene_Controller CutScene_ContComp;
	public Damage_Prop DamageProp;
	public Inventar_Controller InventarController;

	public string GO_Name = "PlayerPrefab";
	// Use this for initialization
	void Start () {
		if (GameObject.Find ("CutScene")) {
			CutScene_ContComp = GameObject.Find ("CutScene").GetComponent<CutScene_Controller>();
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == GO_Name || other.gameObject.name == "Drone") {
			if (CutScene_ContComp) {
				// Whenever the CutScene object was found, this path supplies the controller and
				// the entering object is not consulted.
				InventarController = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController;
			}
			if (InventarController == null) {
				// Uses the entering object's PlayerController; a drone has none, so the player
				// its DronController holds is used.
				PlayerController playerCont = other.gameObject.GetComponent<PlayerController>();
				if (playerCont == null) {
					playerCont = other.gameObject.GetComponent<DronController>().Player_Controller;
				}
				InventarController = playerCont.InventarController;
			}
			DamageProp.InventarController = InventarController;
            DamageProp.TriggerExplode();
        }
	}
}
