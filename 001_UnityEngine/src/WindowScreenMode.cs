/*
 * Switches the game to windowed mode when M is pressed.
 */
using UnityEngine;

public class WindowScreenMode : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.M))
		{
			Screen.fullScreenMode = FullScreenMode.Windowed;
		}
	}
}
