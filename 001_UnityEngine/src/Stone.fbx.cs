/*
 * In the editor, while this object is selected, snaps each stone down onto the surface below it
 * and assigns _Mat and a light probe mode. A countdown timer spaces out the passes.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class Paint_Stones : MonoBehaviour 
{
	RaycastHit _hit;
	public LayerMask Layer_Mask;
	public Transform[] Stones;
	public Vector3 CashVector;
	public bool _LightProbes;
	public Material _Mat;
	float _Timer = 0.5f;

	void OnDrawGizmosSelected()
	{
        TimerSet();
    }

	void Draw_Func()
	{	
		for (int i = 0; i < Stones.Length; i++)
		{
			CashVector = Stones[i].position;
			// The ray starts 1 unit above this object and reaches 2 units, so with the object at y
			// 10 only surfaces between y 11 and 9 are hit. Stones with no hit stay unchanged.
			CashVector.y = gameObject.transform.position.y + 1;

            if (Physics.Raycast(CashVector, transform.TransformDirection(Vector3.down), out _hit, 2, Layer_Mask))
            {
                CashVector.y = _hit.point.y;
                Stones[i].position = CashVector;
                Stones[i].gameObject.GetComponent<MeshRenderer>().sharedMaterial = _Mat;

                if (_LightProbes)
				{ Stones[i].gameObject.GetComponent<MeshRenderer>().lightProbeUsage = LightProbeUsage.BlendProbes; }
				else
				{ Stones[i].gameObject.GetComponent<MeshRenderer>().lightProbeUsage = LightProbeUsage.Off; }
			}
		}
	}

	void TimerSet()
	{
		_Timer -= Time.deltaTime;
		if (_Timer <= 0)
		{
			Draw_Func();
			_Timer = 0.1f;
		}
	}
}
