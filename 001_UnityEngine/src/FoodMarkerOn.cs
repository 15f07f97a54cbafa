/*
 * Turns the assigned mesh renderer back on every time this object is enabled.
 */
using UnityEngine;

public class FoodMarkerOn : MonoBehaviour
{
	public MeshRenderer Mesh_Renderer;

	private void OnEnable()
	{
		Mesh_Renderer.enabled = true;
	}
}
