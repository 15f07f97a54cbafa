/*
 * Plays the WaterPart particles when this body hits anything not tagged RiverWater at a speed of
 * 0.5 or more. Enables Radiation at start when RadiationOn is set. River_Props_Controller reads
 * Group to select props.
 */
using UnityEngine;

public class RiverRigidCollision : MonoBehaviour 
{
    public GameObject Radiation;
    public ParticleSystem WaterPart;
    public Rigidbody rigid;
    public int Group;
    public bool RadiationOn;

    void  OnCollisionEnter  ( Collision other   )  
    {
        if(!other.collider.CompareTag("RiverWater"))
        {
            if (rigid.velocity.magnitude >= 0.5f)
            {
                WaterPart.Play();
            }
        }
    }

    public void WaterPartPlay()
    {
        WaterPart.Play();
    }

    public void Start()    {
        if (RadiationOn)
        {
            Radiation.SetActive(true);
        }
    }
}
