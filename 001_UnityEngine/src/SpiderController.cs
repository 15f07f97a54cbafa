using UnityEngine;

// This script is generaly for manipulating the Spider script: 
// controls speed / movement and turning from the user input,
// and switches the ground attachment on and off

[DefaultExecutionOrder(-1)]
public class SpiderController : MonoBehaviour
{
public Spider spider; // The main spider script

// camera variables
[Header("Camera")]
public SmoothCamera smoothCam;

// called everyframe at a fixed time
//(useful for physics calcs)
void FixedUpdate()
{
	// Computed once per physics step so run or walk and turn below all get the same vector.
	Vector3 input = getInput();	// get the input from the user: w,a,s,d etc.

	// Do the relevant actions given the input from the user
	// if "shift" is pressed and held down
	if (Input.GetKey(KeyCode.LeftShift))
	{
		// then call the run function and send it
		// the value for the input we got
		spider.run(input);
	}
	else // otherwise do the same for walk
	{
		spider.walk(input);
	}

	// get the vectors from the camera for 
	// the spider to use for turning (turn towards the 
	// direction that the camera was facing before)
	Quaternion camTargetRotation = smoothCam.getCamTargetRotation();
	Vector3 camTargetPosition = smoothCam.getCamTargetPosition();

	// turn the spider according to the input recieved
	// directly from the user
	spider.turn(input);

	// set the camera's target vectors to the 
	// ones we took from it just before we
	// changed for the spider to use.
	smoothCam.setTargetRotation(camTargetRotation);
	// Writing back the targets read before turn leaves the camera target as it was before the
	// spider turned this step; reading them after turn would lose this.
	smoothCam.setTargetPosition(camTargetPosition);
}

// Update is called once per frame
void Update()
{
	// when "space" pressed and held (raycasts off for
	// falling, e.g. into a hole)
	if (Input.GetKey(KeyCode.Space))
		spider.setGroundcheck(false); // raycasts that keep spider attached to ground turned off

	else // otherwise turn the raycast ground attachment back on
		spider.setGroundcheck(true);
}

// gets the inputs (user commands, e.g. "w" key 
// is for "forwards") from the user
// and interprets them into vector values
Vector3 getInput()
{
	// get the vectors from the spider that
	// tell us which way the spider is facing
	Vector3 up = spider.transform.up;
	Vector3 right = spider.transform.right;

	// project the vectors from the camera
	// target (where the camera is set to
	// try go to) onto the plane that is
	// perpendicular (ninety degrees, at
	// right angles) to the spider's up axis

	// then multiply by the speed it should
	// travel from the user input
	Vector3 input = Vector3.ProjectOnPlane(
		smoothCam.getCameraTarget().forward,
		up).normalized * 
			Input.GetAxis("Vertical") +
				Vector3.ProjectOnPlane(
					smoothCam.getCameraTarget().right,
					up).normalized *
						Input.GetAxis("Horizontal");

	// Tilt the movement vector around the spider's
	// right axis by the signed angle between the
	// spider's up axis and the ground normal, so
	// the spider goes up and over rocks etc. properly
	input = Quaternion.AngleAxis(
		Vector3.SignedAngle(up, spider.getGroundNormal(), right), // angle to turn by
		right) * // around axis to turn around
			input; // our movement vector we wish to turn
	
	// Two full inputs on axes at right angles give about 1.41, scaled back to 1. Partial stick
	// input under 1 passes unchanged, and zero input never reaches the division.
	float magnitude = input.magnitude;

	// Sometimes there are multiple inputs affecting the input - this keeps it below a certain threshold
	if (magnitude > 1)
		return input / magnitude;
	
	return input;
}
}
