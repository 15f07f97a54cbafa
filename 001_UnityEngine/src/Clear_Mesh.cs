using System;
using UnityEngine;

// Token: 0x020008E2 RID: 2274
public class Clear_Mesh : MonoBehaviour
{
	// Token: 0x060049C5 RID: 18885 RVA: 0x0014A218 File Offset: 0x00148618
	public void ClearGO_Mesh_Killer()
	{
		// Destroy takes effect at the end of the frame, not immediately.
		foreach (GameObject gameObject in this.DestroyGO)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	// Token: 0x04004B7D RID: 19325
	public GameObject[] DestroyGO;
}
