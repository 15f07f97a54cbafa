/*
 * Renders the camera manually once on enable, then every 0.1 seconds after that.
 */
using UnityEngine;

public class Glazok_Script : MonoBehaviour
{
	public Camera Cam;

	public float Timer;

	private void OnEnable()
	{
		Cam.Render();
	}

	private void Update()
	{
		Timer -= Time.deltaTime;
		if (Timer <= 0f)
		{
			Cam.Render();
			Timer = 0.1f;
		}
	}
}
