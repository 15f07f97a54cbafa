/*
 * Deactivates its own GameObject on Awake, so it starts hidden until something activates it.
 */
using UnityEngine;

public class GO_StartOff : MonoBehaviour
{
	private void Awake()
	{
		base.gameObject.SetActive(false);
	}
}
