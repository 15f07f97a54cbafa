/*
 * Destroys every GameObject listed in DestroyGO when ClearGO_Mesh_Killer is called.
 */
using System;
using UnityEngine;

public class Clear_Mesh : MonoBehaviour
{
	public void ClearGO_Mesh_Killer()
	{
		foreach (GameObject gameObject in this.DestroyGO)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public GameObject[] DestroyGO;
}
