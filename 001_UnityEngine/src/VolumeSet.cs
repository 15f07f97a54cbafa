using UnityEngine;

public class VolumeSet : MonoBehaviour {


    public float Vol = 1;



	
	void Start () {
        // Applied once at start. Changing Vol later does not change AudioListener.volume.
        AudioListener.volume = Vol;
		
	}
	
	// Update is called once per frame
	void Update () {
    }
}
