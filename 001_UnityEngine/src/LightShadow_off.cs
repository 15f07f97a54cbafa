/*
 * Turns off shadow casting on the assigned light once, at start.
 */
using UnityEngine;

public class LightShadow_off : MonoBehaviour
{
	public Light _Light;

	private void Start()
	{
		_Light.shadows = LightShadows.None;
	}
}
