/*
 * Asks Unity for a 144 fps frame-rate target when the object starts.
 */
using UnityEngine;

public class FPS_Lock : MonoBehaviour {
	 private void Start(){
		Application.targetFrameRate = 144;
		
	}
}
