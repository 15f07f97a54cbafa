/*
 * Each frame aims three leg bones with LookAt, using world forward as the up hint, then zeroes
 * each bone's local z angle so only pitch and yaw remain. The first bone follows Target1, and the
 * other two follow Target2.
 */
using UnityEngine;

public class Inverse_Kinematic : MonoBehaviour
{
    public Transform Leg1_1;
    public Transform Leg1_2;
    public Transform Leg1_3;
    public Transform Target1;
    public Transform Target2;
    Vector3 Leg1_Cash;

    void Start()
    {

    }

    void Update()
    {
        Leg1_1.LookAt(Target1, Vector3.forward);
        Leg1_Cash = Leg1_1.localEulerAngles;
        Leg1_Cash.z = 0;
        Leg1_1.localEulerAngles = Leg1_Cash;

        Leg1_2.LookAt(Target2, Vector3.forward);
        Leg1_Cash = Leg1_2.localEulerAngles;
        Leg1_Cash.z = 0;
        Leg1_2.localEulerAngles = Leg1_Cash;

        Leg1_3.LookAt(Target2, Vector3.forward);
        Leg1_Cash = Leg1_3.localEulerAngles;
        Leg1_Cash.z = 0;
        Leg1_3.localEulerAngles = Leg1_Cash;
    }


}
