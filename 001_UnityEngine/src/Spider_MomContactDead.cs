using UnityEngine;

// Token: 0x02000751 RID: 1873
public class Spider_MomContactDead : MonoBehaviour
{
	// Token: 0x06003F7F RID: 16255 RVA: 0x00007E99 File Offset: 0x00006299
	private void Start()
	{
	}

	// Token: 0x06003F80 RID: 16256 RVA: 0x00007E99 File Offset: 0x00006299
	private void Update()
	{
	}
}
