/*
 * Collision sounds for two setups. In crow mode, parts not marked MainComp forward hits from
 * non-crow colliders to a main component, which plays a random clip and snow particles, shows
 * CrowMarker, and can freeze listed rigidbodies 8 s later. In ball, bottle or WedroMode setups,
 * BallPlay derives volume and pitch from the rigidbody speed and can pass damage to a Damage_Prop.
 * A separate drone particle plays on snow contact.
 */
using System.Collections;
using UnityEngine;

public class Crow_Fall_Contact : MonoBehaviour
{
    public bool CrowMode = true;
    public bool CanPlay = true;
    [Header("  __________________")]
    public Crow_Fall_Contact CrowFallContact;
    public ParticleSystem SnowParticle;
    public AudioSource Audio_Source;
    public AudioClip[] ContactSound;
    public int ContactSoundID;

    public float PitchBase = 1f;
    [Header(" Ball __________________")]
    public bool BallMode;
    public bool IgnoreLayer;
    public int IgnoreLayerID;

    public bool BottleMode;
    public WaterBottle Water_Bottle;
    public Damage_Prop DamageProp;

    public bool WedroMode;

    public float PitchMinPlanka = .1f;
    public float MagnitudePorog = .05f;
    public bool MainComp;
    public Rigidbody Rigid;
    public GameObject CrowMarker;
    private float PitchSound;
    private float PitchSoundCash;

    public ParticleSystem SnowParticle_Dron;

    public bool RigidOff;
    public Rigidbody[] Rigid_Elements;

    private void OnCollisionEnter(Collision other)
    {
        // Only forwarding parts react here; the main component's CanPlay and AudioSource state
        // gate the sound, so several parts landing together start it once.
        if (CrowMode && !MainComp)
        {
            if (other.collider.tag != "Crow")
            {
                if (!CrowFallContact.Audio_Source.isPlaying)
                {
                    if (Rigid.velocity.magnitude >= 0.01f)
                    {
                        if (CrowFallContact.CanPlay)
                        {
                            CrowFallContact.PlayAct();

                            // The freeze coroutine runs on this part, so this object must stay
                            // active for the 8 s for Rigid_Elements to be frozen.
                            if (RigidOff)
                            {
                                StartCoroutine(RigidOffFunc());
                            }
                        }
                    }
                }
            }
        }

        if (SnowParticle_Dron)
        {
            if(other.collider.tag == "SnowTerrain")
            {
                SnowParticle_Dron.Play();
            }
        }

        if (BallMode || BottleMode)
        {
            if (!IgnoreLayer)
            {
                BallPlay();
            }

            // With IgnoreLayer set, hits from objects on layer IgnoreLayerID make no sound.
            if (IgnoreLayer && other.gameObject.layer != IgnoreLayerID)
            {
                BallPlay();
            }
        }

        if (WedroMode)
        {
            BallPlay();
        }
    }




    IEnumerator RigidOffFunc()
    {
        yield return new WaitForSeconds(8);

        foreach (Rigidbody _Rigid in Rigid_Elements)
        {
            _Rigid.useGravity = false;
            _Rigid.isKinematic = true;
        }  
    }




    public void BallPlay()
    {
        // Hits slower than MagnitudePorog make no sound.
        if (Rigid.velocity.magnitude >= MagnitudePorog)
        {
            if (BottleMode || WedroMode)
            {
                if (!Audio_Source.isPlaying)
                {
                    // Picks indices 0 to 4, so ContactSound needs at least five clips; PlayAct has
                    // the same requirement.
                    ContactSoundID = Random.Range(0, 5);
                    Audio_Source.clip = ContactSound[ContactSoundID];
                }
            }

            // Example with PitchMinPlanka 0.1: speed 0.5 gives 0.45, volume 0.27 and a pitch
            // factor between 0.25 and 0.45. Speed 2 gives 1.5, clamped to 1.2, and volume 0.72.
            PitchSound = PitchMinPlanka + (Rigid.velocity.magnitude * .7f);

            if (PitchSound >= 1.2f)
            {
                PitchSound = 1.2f;
            }

            PitchSoundCash = Random.Range(PitchSound - .2f, PitchSound);

            if (BallMode)
            {
                Audio_Source.volume = PitchSound * .6f;
                Audio_Source.pitch = PitchSoundCash * PitchBase;
                Audio_Source.Play();
            }

            // Unlike ball mode, these modes let a sound already playing continue and only retune
            // its pitch.
            if (BottleMode || WedroMode)
            {
                Audio_Source.pitch = PitchSoundCash * PitchBase;

                if (!Audio_Source.isPlaying)
                {
                    Audio_Source.volume = PitchSound * .6f;
                    Audio_Source.Play();
                }
            }

            if (DamageProp)
            {
                // Damage needs Water_Bottle assigned alongside DamageProp, a speed of at least 0.9
                // and its GravityTimer at 0.6 or more.
                if (Rigid.velocity.magnitude >= 0.9f && Water_Bottle.GravityTimer >= 0.6f)
                {
                    DamageProp.SosulkaDamage(1);
                }
            }
        }
    }

    public void PlayAct()
    {
        ContactSoundID = Random.Range(0, 5);
        Audio_Source.clip = ContactSound[ContactSoundID];
        Audio_Source.pitch = Random.Range(0.9f, 1.1f);
        Audio_Source.Play();
        SnowParticle.Play();
        CrowMarker.SetActive(true);
        StartCoroutine(PlayOff_Corut());
    }

    IEnumerator PlayOff_Corut()
    {
        yield return new WaitForSeconds(.5f);
        // Forwarded hits within the first 0.5 s can replay once the clip has ended; after that
        // CanPlay stays false until something sets it again.
        CanPlay = false;
    }
}
