/*
 * Turns on shadow casting for this object's MeshRenderer when it starts.
 */
using UnityEngine;

public class Shadow_On : MonoBehaviour
{
	void Start()
	{
		GetComponent<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
	}
}
