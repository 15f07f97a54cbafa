/*
 * When the object named Rigidbody_Spider enters, switches off its own box collider so it breaks
 * once. It then plays a sound at a random pitch, swaps the two object lists and shakes the player
 * camera.
 */
using UnityEngine;
using UnityEngine.AI;

public class Spider_Taran_Destoy : MonoBehaviour
{
	public SceneLoaded Scene_Loaded;
	public GameObject[] GO_OFF;
	public GameObject[] GO_On;
	public AudioSource Sound;
	
	void Start () 
	{
		Scene_Loaded = GameObject.Find("Scene_Loaded").GetComponent<SceneLoaded>();	
	}
	
	void OnTriggerEnter(Collider other) 
	{
        if(other.gameObject.name == "Rigidbody_Spider")
		{
			Destroy_GO();
		}
	}
	void Destroy_GO() 
	{
		gameObject.GetComponent<BoxCollider>().enabled = false;
		Sound.pitch = Random.Range(0.7f,1.1f);
		Sound.Play();
		foreach (GameObject GO_tt in GO_OFF)
		{
			GO_tt.gameObject.SetActive(false);
		}
		foreach (GameObject GO_tt in GO_On)
		{
			GO_tt.gameObject.SetActive(true);
		}
		if(Scene_Loaded)
		{
			Scene_Loaded.Menu_Script.Player_Controller.MouseLook.CameraHit_Noise(2f);
		}
	}
}
