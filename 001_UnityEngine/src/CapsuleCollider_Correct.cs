/*
 * Detaches the object from its parent at start, then sets its local rotation from Rotat and its
 * capsule radius from _Radius.
 */
using UnityEngine;

public class CapsuleCollider_Correct : MonoBehaviour
{
    public Vector3 Rotat;
    public float _Radius;

    void Start()
    {
        gameObject.transform.parent = null;
        gameObject.transform.localEulerAngles = new Vector3(Rotat.x, Rotat.y, Rotat.z);
        gameObject.GetComponent<CapsuleCollider>().radius = _Radius;
    }

}
