/*
 * Breaks an object apart on demand. Explode stops its animator and cloth and detaches the listed
 * parts. It turns the listed rigidbodies into free physics bodies pushed by an explosion at
 * Explosion_Pos, then disables the capsule colliders.
 */
using UnityEngine;

public class Grob_explode : MonoBehaviour
{
	public Transform Explosion_Pos;

	public float power = 10f;

	public float radius = 5f;

	public Rigidbody[] GrobDetail;

	public GameObject ClothGO;

	public GameObject[] CapsuleColliders;

	public Transform[] ForNullParent;

	public Animator AnimatorOff;

	public void Explode()
	{
		AnimatorOff.enabled = false;
		ClothGO.SetActive(false);
		Vector3 position = Explosion_Pos.position;
		Transform[] forNullParent = ForNullParent;
		foreach (Transform transform in forNullParent)
		{
			transform.parent = null;
		}
		Rigidbody[] grobDetail = GrobDetail;
		foreach (Rigidbody rigidbody in grobDetail)
		{
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
			// The final argument is the upwards modifier, which makes the force lift the pieces as
			// well as push them outward.
			rigidbody.AddExplosionForce(power, position, radius, 3f);
		}
		GameObject[] capsuleColliders = CapsuleColliders;
		foreach (GameObject gameObject in capsuleColliders)
		{
			gameObject.SetActive(false);
		}
	}
}
