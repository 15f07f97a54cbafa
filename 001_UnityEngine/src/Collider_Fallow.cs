/*
 * Detaches a transform at Start, then copies only Target's position onto it every frame.
 */
using UnityEngine;

public class Collider_Fallow : MonoBehaviour
{
    public Transform _Transform;
    public Transform Target;

    private void Start()
    {
        _Transform.parent = null;
    }

    private void Update()
    {
        _Transform.position = Target.position;
    }
}
