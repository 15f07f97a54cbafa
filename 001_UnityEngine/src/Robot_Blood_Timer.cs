/*
 * Sinks the object by 0.03 units per second and deactivates it once _Y_Predel, lowered at the same
 * rate, reaches -1.
 */
using UnityEngine;

public class Robot_Blood_Timer : MonoBehaviour
{
    public Vector3 _TransformCash;
    public Transform _Transform;
    public float _Y_Predel;


    private void Update()
    {
        _TransformCash = _Transform.position;

        _TransformCash.y -= Time.deltaTime * 0.03f;

        _Y_Predel -= Time.deltaTime * 0.03f;

        _Transform.position = _TransformCash;

        if(_Y_Predel <= -1f)
        {
            gameObject.SetActive(false);
        }
    }
}
