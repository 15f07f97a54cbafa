/*
 * Spins Rotator1 by EulerSpeed1 degrees per second each frame. On enable it turns off the
 * animator, lets the rigidbody fall under gravity, and starts the motor loop sound.
 */
using UnityEngine;


public class GenaRotation : MonoBehaviour
{
    public Vector3 EulerSpeed1 = Vector3.zero;
    public Vector3 EulerSpeed2 = Vector3.zero;
    public Vector3 EulerSpeed3 = Vector3.zero;

    public AudioSource MotorLoop;

    public Transform Rotator1;
    public Transform Rotator2;
    public Transform Rotator3;
    public Animator Anim;
    public Rigidbody Rigid;

    // Update is called once per frame
    void Update()
    {
        Rotator1.Rotate(EulerSpeed1 * Time.deltaTime);
    }

    private void OnEnable()
    {
        Anim.enabled = false;
        Rigid.useGravity = true;
        Rigid.isKinematic = false;
        MotorLoop.Play();
    }
}
