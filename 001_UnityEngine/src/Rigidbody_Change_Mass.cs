/*
 * Each time the object is enabled, waits Timer seconds and then sets the referenced Rigidbody's
 * mass to NewMass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rigidbody_Change_Mass : MonoBehaviour
{
    public Rigidbody Rigid;
    public float Timer = 1f;
    public float NewMass = 3f;

    void Start()
    {
        
    }


    void OnEnable()
    {
        StartCoroutine(ChangeMass());
    }

    IEnumerator ChangeMass()
    {
        yield return new WaitForSeconds(Timer);
        Rigid.mass = NewMass;
    }
}
