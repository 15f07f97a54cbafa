/*
 * Each frame slerps toward Target at rate 4 per second, after zeroing the look rotation's x and z
 * components.
 */
using UnityEngine;

public class TestRotation : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		Quaternion quaternion = Quaternion.LookRotation(this.Target.transform.position - base.transform.position);
		quaternion.x = 0f;
		quaternion.z = 0f;
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, quaternion, 4f * Time.deltaTime);
	}

	public Transform Target;
}
