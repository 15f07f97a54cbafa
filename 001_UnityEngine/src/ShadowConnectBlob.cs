/*
 * Detaches Shadow at start, then each frame places it ShadowOffset units below MainTR, so it
 * follows position only.
 */
using UnityEngine;

public class ShadowConnectBlob : MonoBehaviour
{
	public Transform MainTR;
	public Transform Shadow;
	public Vector3 MainTRCash;
	public float ShadowOffset = 0.2f;

	void Start()
	{
		Shadow.parent = null;
	}

	void Update()
	{
		MainTRCash = MainTR.position;
		MainTRCash.y-=ShadowOffset;	
		Shadow.position = MainTRCash;
	}
}
