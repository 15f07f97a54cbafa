/*
 * Exposes a public call that deactivates the assigned shadow decal object.
 */
using UnityEngine;

public class Off_Shadow_Decal : MonoBehaviour
{
	public GameObject ShadowDecal;

	public void OffShadow()
	{
		ShadowDecal.SetActive(false);
	}
}
