using UnityEngine;

public class Mina_Trigger : MonoBehaviour
{
	public CutScene_Controller CutScene_ContComp;
	public Damage_Prop DamageProp;
	public Inventar_Controller InventarController;

	public string GO_Name = "PlayerPrefab";
	// Use this for initialization
	void Start () {
		// The CutScene object is looked up once; when it is absent the player's own controller is
		// used on trigger.
		if (GameObject.Find ("CutScene")) {
			CutScene_ContComp = GameObject.Find ("CutScene").GetComponent<CutScene_Controller>();
		}
	}
	
	void OnTriggerEnter (Collider other) {
		// Only the named player object or a drone sets off the mine.
		if (other.gameObject.name == GO_Name || other.gameObject.name == "Drone") {
			if (CutScene_ContComp) {
				InventarController = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController;
			}
			if (InventarController == null) {
				// Assumes the entering object has a PlayerController; a drone with no cutscene
				// controller would fail here.
				InventarController = other.gameObject.GetComponent<PlayerController>().InventarController;
			}
			DamageProp.InventarController = InventarController;
            DamageProp.TriggerExplode();
        }
	}
}
