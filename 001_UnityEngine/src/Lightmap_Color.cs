/*
 * Only stores a LightmapColor value, grey by default; its Start and Update do nothing.
 */
using UnityEngine;

public class Lightmap_Color : MonoBehaviour
{
	public Color LightmapColor = Color.grey;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
