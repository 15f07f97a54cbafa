/*
 * Each frame, moves the assigned CharacterController straight down by 60 × deltaTime² units, with
 * no horizontal motion.
 */
using UnityEngine;

public class Player_Collision_Test : MonoBehaviour {
	Vector3 moveDirection = Vector3.zero;
	public CharacterController controller;
	void Start () 
	{
	

	}

	// Update is called once per frame
	void Update () 
	{

		moveDirection = new Vector3 (0, 0, 0);
		moveDirection.y -= 60.0f * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}
}
