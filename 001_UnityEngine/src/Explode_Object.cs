/*
 * Crush_Rigid_on hands every listed rigidbody over to gravity and physics. Two seconds later it
 * disables each body's box collider, so the pieces stop colliding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Explode_Object : MonoBehaviour
{
    public Rigidbody[] Rigid;

    public void Crush_Rigid_on()
    {
        foreach (Rigidbody Rig in Rigid)
        {
            Rig.useGravity = true;
            Rig.isKinematic = false;
        }

        StartCoroutine(ColliderOff());
    }

    IEnumerator ColliderOff()
    {
        yield return new WaitForSeconds(2f);
        foreach (Rigidbody Rig in Rigid)
        {
            Rig.gameObject.GetComponent<BoxCollider>().enabled = false;
        }         
    }

}
