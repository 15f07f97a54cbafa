/*
 * Turns the assigned camera on once, when the component starts.
 */
using UnityEngine;

public class Mirror_IndividCamera : MonoBehaviour
{
    public Camera MirrorCamera;

    void Start()
    {
        MirrorCamera.enabled = true;
    }

    void Update()
    {
       
    }
}
