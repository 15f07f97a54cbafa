/*
 * Each LateUpdate turns every Servo transform toward the ServoTarget at the same index, and snaps
 * a cable point onto its target.
 */
using UnityEngine;

public class Servo_LookAt : MonoBehaviour
{
    public Transform[] Servo;
    public Transform[] ServoTarget;
    public bool Servo_On = true;

    public bool Point_On = true;
    public Transform Cable_Point_1;
    public Transform Cable_Point_1_Target;

    void LateUpdate()
    {
        if (Servo_On)
        {
            for (int i = 0; i < Servo.Length; i++)
            {
                // ServoTarget needs at least as many entries as Servo, because the loop indexes it
                // by Servo's length.
                Servo[i].LookAt(ServoTarget[i]);
            }
        }

        if (Point_On && Cable_Point_1)
        {
            Cable_Point_1.position = Cable_Point_1_Target.position;
        }
    }
}
