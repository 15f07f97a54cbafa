using UnityEngine;

// Token: 0x02000837 RID: 2103
public class TestRotation : MonoBehaviour
{
	// Token: 0x060044AB RID: 17579 RVA: 0x00007E99 File Offset: 0x00006299
	private void Start()
	{
	}

	// Token: 0x060044AC RID: 17580 RVA: 0x00137384 File Offset: 0x00135784
	private void Update()
	{
		Quaternion quaternion = Quaternion.LookRotation(this.Target.transform.position - base.transform.position);
		// Zeroing x and z keeps only the yaw part, so the object turns toward the target without
		// tilting. The result is not renormalised.
		quaternion.x = 0f;
		quaternion.z = 0f;
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, quaternion, 4f * Time.deltaTime);
	}

	// Token: 0x04004555 RID: 17749
	public Transform Target;
}
