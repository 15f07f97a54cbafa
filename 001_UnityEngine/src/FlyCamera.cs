/*
 * Free-flying camera. Mouse input accumulates yaw and pitch, and axis input moves along the view.
 * Shift speeds movement up and Control slows it down. W, S, Q and E add fixed-speed moves forward,
 * back, up and down. The cursor is locked at start and toggled with End.
 */
using UnityEngine;

public class FlyCamera : MonoBehaviour
{
	/// <summary>
	/// When set, Start detaches the camera from its parent so it moves in world space.
	/// </summary>
	public bool ParentNull;

	private float rotationX;

	private float rotationY;

	public float cameraSensitivity = 90f;

	public float climbSpeed = 4f;

	public float normalMoveSpeed = 10f;

	public float slowMoveFactor = 0.25f;

	public float fastMoveFactor = 3f;

	private void Start()
	{
		Screen.lockCursor = true;
		if (ParentNull)
		{
			base.transform.parent = null;
		}
	}

	private void Update()
	{
		rotationX += Input.GetAxis("Mouse X") * cameraSensitivity * Time.deltaTime;
		rotationY += Input.GetAxis("Mouse Y") * cameraSensitivity * Time.deltaTime;
		// Pitch is clamped to plus or minus 90 degrees so the view cannot flip over the top.
		rotationY = Mathf.Clamp(rotationY, -90f, 90f);
		base.transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
		// Multiplying yaw by pitch keeps yaw about the parent's up axis and pitch about the
		// camera's own left axis, so no roll builds up.
		base.transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{
			// Example: with the defaults, Shift gives 10 × 3 = 30 units per second at full axis
			// input, and Control gives 10 × 0.25 = 2.5.
			base.transform.position += base.transform.forward * (normalMoveSpeed * fastMoveFactor) * Input.GetAxis("Vertical") * Time.deltaTime;
			base.transform.position += base.transform.right * (normalMoveSpeed * fastMoveFactor) * Input.GetAxis("Horizontal") * Time.deltaTime;
		}
		else if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
		{
			base.transform.position += base.transform.forward * (normalMoveSpeed * slowMoveFactor) * Input.GetAxis("Vertical") * Time.deltaTime;
			base.transform.position += base.transform.right * (normalMoveSpeed * slowMoveFactor) * Input.GetAxis("Horizontal") * Time.deltaTime;
		}
		else
		{
			base.transform.position += base.transform.forward * normalMoveSpeed * Input.GetAxis("Vertical") * Time.deltaTime;
			base.transform.position += base.transform.right * normalMoveSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
		}
		// These key moves use climbSpeed and are added on top of the axis-based movement above.
		if (Input.GetKey(KeyCode.W))
		{
			base.transform.position += base.transform.forward * climbSpeed * Time.deltaTime;
		}
		if (Input.GetKey(KeyCode.S))
		{
			base.transform.position -= base.transform.forward * climbSpeed * Time.deltaTime;
		}
		if (Input.GetKey(KeyCode.Q))
		{
			base.transform.position += base.transform.up * climbSpeed * Time.deltaTime;
		}
		if (Input.GetKey(KeyCode.E))
		{
			base.transform.position -= base.transform.up * climbSpeed * Time.deltaTime;
		}
		if (Input.GetKeyDown(KeyCode.End))
		{
			Screen.lockCursor = !Screen.lockCursor;
		}
	}
}
