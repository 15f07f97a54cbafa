/*
 * At startup, disables its own terrain collider, moves the replacement collider object to the
 * scene root and activates it.
 */
using UnityEngine;

public class TerrainCollider_Translate : MonoBehaviour
{
	public TerrainCollider TerColliderSelf;
 	public GameObject TerCollider_New;

	void Start()
	{
	 TerColliderSelf.enabled = false;
	 TerCollider_New.transform.parent = null;
	 TerCollider_New.SetActive (true);


	}


}
