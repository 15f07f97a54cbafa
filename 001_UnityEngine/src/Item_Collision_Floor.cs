/*
 * Turns on the item's SphereCollider once it touches a Floor-tagged collider. Each frame it also
 * keeps an optional shadow object _TROffs below _TR.
 */
using UnityEngine;

public class Item_Collision_Floor : MonoBehaviour
{
	public Transform _TR;
	public Transform _Shadow;
	public float _TROffs = 0.05f;
	public Vector3 TargetShadow;
	
	void OnCollisionEnter(Collision other)
	{
		if (other.collider.CompareTag("Floor"))
		{
			gameObject.GetComponent<SphereCollider>().enabled = true;
		}
	}

	void Update()
	{
		if (_Shadow)
		{
			TargetShadow = _TR.position;
			TargetShadow.y -= _TROffs;
			_Shadow.position = TargetShadow;
		}
	}
}
