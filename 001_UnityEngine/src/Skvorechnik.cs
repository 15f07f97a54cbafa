/*
 * Swaps BaseObj for CrushedObj at the same position and rotation when this object hits something
 * tagged SnowTerrain. It freezes its own Rigidbody and disables its collider so the object stays
 * put, and Sguha_State also reveals Sguha.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Events;

public class Skvorechnik : MonoBehaviour {
	public GameObject BaseObj;
	public GameObject CrushedObj;
	public bool Sguha_State;
	public GameObject Sguha;

	public void Crush() {
		this.gameObject.GetComponent<BoxCollider>().enabled = false;
        this.gameObject.GetComponent<Rigidbody>().useGravity = false;
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        CrushedObj.GetComponent<Transform>().position = BaseObj.GetComponent<Transform>().position;
		CrushedObj.GetComponent<Transform>().eulerAngles = BaseObj.GetComponent<Transform>().eulerAngles;
		BaseObj.SetActive (false);
		CrushedObj.SetActive (true);
		if (Sguha_State) {
			Sguha.SetActive (true);
		}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.collider.tag == "SnowTerrain") {
			Crush ();
		}
	}
}
