using UnityEngine;

/// <summary>
/// Camera mover with settings only; Start and Update are empty, so CameraMov, CameraSpeed and
/// Target change nothing yet.
/// </summary>
public class PlayerScript : MonoBehaviour {
	public bool CameraMov;
	public float CameraSpeed;
	
	public Transform Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
