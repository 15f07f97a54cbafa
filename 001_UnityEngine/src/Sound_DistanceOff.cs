/*
 * Start and Update are empty, so the component has no effect.
 */
using UnityEngine;

public class Sound_DistanceOff : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
