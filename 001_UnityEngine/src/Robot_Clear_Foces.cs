/*
 * Disables every ConstantForce in the assigned array when ForceClear is called.
 */
using UnityEngine;

public class Robot_Clear_Foces : MonoBehaviour
{
    public ConstantForce[] _Constant_Force;

    public void ForceClear()
    {
        foreach(ConstantForce i in _Constant_Force)
        {
            i.enabled = false;
        }
    }
}
