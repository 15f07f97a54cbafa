/*
 * A trigger zone that pushes a boat along the zone's forward axis. When an object tagged Boat_tag
 * enters, Vector_Set sets the boat's ConstantForce to forward times PowerForce and copies
 * RotateSpeed and TargetRotation into its Boat_Script. A coroutine can also pass the autorotate
 * flags to the boat for AutorotateTimer seconds. When the boat leaves, ExitNull zeroes the force
 * and ExitNull_Rotate clears the target rotation. Objects tagged RiverRigid get a reduced push.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Boat_Techenie : MonoBehaviour 
{
    public bool ExitNull;
    public bool ExitNull_Rotate;
    public Transform TargetRotation;
    public bool Autorotate_Right, Autorotate_Left;

    public float PowerForce = 5f;
    public float RotateSpeed = 0.3f;
    public ConstantForce ForceBoat;
    public Boat_Script BoatScript;
    public float AutorotateTimer = 5;

    public bool AddTechenie;
    public bool AddTechenieOff;

    // Use this for initialization
    void Start () {

    }
    void OnTriggerEnter(Collider other) 
    {
        if (other.CompareTag("Boat_tag"))
        {
            // Components are cached from the first boat that enters, and any later boat's entry or
            // exit reuses those cached components.
            if (!ForceBoat)
            {
                ForceBoat = other.gameObject.GetComponent<ConstantForce>();
            }
            if (!BoatScript)
            {
                BoatScript = other.gameObject.GetComponent<Boat_Script>();
            }

            Vector_Set();

            if (AddTechenie)
            {
                other.gameObject.GetComponent<Boat_Script>().AddTechenie = true;
            }

            // The two flags are checked independently; if both are set, the Off check runs second
            // and the flag ends false.
            if (AddTechenieOff)
            {
                other.gameObject.GetComponent<Boat_Script>().AddTechenie = false;
            }
        }

        if (other.CompareTag("RiverRigid"))
        {
            // Vector3.forward has length 1 and TransformDirection ignores scale, so with
            // PowerForce 5 the force has magnitude 5 × 0.8 = 4.
            other.gameObject.GetComponent<ConstantForce>().force = transform.TransformDirection(Vector3.forward.normalized) * PowerForce * 0.8f;
        }
    }

    void OnTriggerExit(Collider other) 
    {
        if (other.CompareTag("Boat_tag"))
        {
            if (!ForceBoat)
            {
                ForceBoat = other.gameObject.GetComponent<ConstantForce>();
            }
            if (!BoatScript)
            {
                BoatScript = other.gameObject.GetComponent<Boat_Script>();
            }

            if (ExitNull)
            {
                Vector_Null();
            }

            if (ExitNull_Rotate)
            {
                BoatScript.TargetRotation = null;
            }
        }
 
    }

    /// <summary>
    /// Needs ForceBoat to be cached, which happens only once a boat has entered or exited.
    /// </summary>
    public void Vector_Null () 
    {
        ForceBoat.force = new Vector3(0, 0, 0);
    }

    public void Vector_Set () 
    {
        BoatScript.RotateSpeed = RotateSpeed;
        ForceBoat.force = transform.TransformDirection(Vector3.forward.normalized) * PowerForce;
        BoatScript.TargetRotation = TargetRotation;
  
        if (Autorotate_Right || Autorotate_Left)
        {
            StartCoroutine(BoatRotate ());
        }
    }

    /// <summary>
    /// After the wait, both autorotate flags on the boat are cleared, whichever one was set.
    /// </summary>
    IEnumerator BoatRotate () 
    {
        BoatScript.Autorotate_Right = Autorotate_Right;
        BoatScript.Autorotate_Left = Autorotate_Left;
        yield return new WaitForSeconds (AutorotateTimer);  
        BoatScript.Autorotate_Right = false;
        BoatScript.Autorotate_Left = false;
    }
}
