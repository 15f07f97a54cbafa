/*
 * Plays impact sounds and snow or water particles from collisions. OnCollisionEnter chooses by
 * mode: plain objects play on any hit, while the drone-in-boat and Eshi cases skip ground, water
 * or soft tags. RobotSnowMode skips snow, water and metal tags. Sound only starts when the
 * AudioSource is idle. PlaySound scales volume and pitch by the rigidbody's speed.
 */
using UnityEngine;

public class Contact_Sound_FX : MonoBehaviour
{
    public int ClipVariat = 3;
    public bool RobotSnowMode;
    public bool Eshi;
    public float Pitch = 1f;
    public float Volume = 1f;

    public Buratino_Controller BuratinoController;

    public AudioClip[] Audio_Clip;
    private int Audio_ID;
    public AudioSource Audio_Source;
    public Rigidbody rigid;

    public bool Water_Snow_PartMode;
    public ParticleSystem Water_Snow_Part;

    public DronController Dron_Controller;
    public bool DronBoatCollision;

    private void Start()
    {
        // Falls back to this object's own Rigidbody when none was assigned in the inspector.
        if(rigid == null)
        {
            rigid = GetComponent<Rigidbody>();
        }

        // When attached to an NPC, its sound controller overrides the clips, pitch and volume set
        // in the inspector.
        if (BuratinoController)
        {
            Audio_Clip = BuratinoController.NPC_SoundController.Collision_Sound;
            Pitch = BuratinoController.NPC_SoundController.Collision_Pitch;
            Volume = BuratinoController.NPC_SoundController.Collision_Volume;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (!RobotSnowMode && !Audio_Source.isPlaying)
        {
            //обычная версия ящиков
            if (!DronBoatCollision)
            {
                PlaySound(rigid.velocity.magnitude);
            }

            //для дрона в лодке
            if (DronBoatCollision && !other.collider.CompareTag("SnowTerrain") && !other.collider.CompareTag("RiverWater") && !other.collider.CompareTag("DorvenoForDrone") && !other.collider.CompareTag("PlayerTag") && !other.collider.CompareTag("SoftSurface"))
            {
                PlaySound(rigid.velocity.magnitude);
            }

            if (Eshi && !other.collider.CompareTag("SnowTerrain") && !other.collider.CompareTag("RiverWater"))
            {
                PlaySound(rigid.velocity.magnitude);
            }
        }

        if (RobotSnowMode && !other.collider.CompareTag("SnowTerrain") && !other.collider.CompareTag("RiverWater") && !other.collider.CompareTag("Metall_Enemy") && !other.collider.CompareTag("Metall_NPC") && !Audio_Source.isPlaying)
        {
            PlaySound(rigid.velocity.magnitude);
        }

        // Particles need a drone speed of at least 1, so Dron_Controller must be assigned in this
        // mode.
        if (Water_Snow_PartMode)
        {
            if (other.collider.CompareTag("SnowTerrain") || other.collider.CompareTag("RiverWater"))
            {
                if (Dron_Controller._speed >= 1)
                {
                    Water_Snow_Part.Play();
                }
            }
        }
    }

    private void OnCollisionStay(Collision other)
    {
        if (Water_Snow_PartMode)
        {
            if (other.collider.CompareTag("SnowTerrain") || other.collider.CompareTag("RiverWater"))
            {
                if (Dron_Controller._speed >= 1)
                {
                    Water_Snow_Part.Play();
                }
            }
        }

        // Runs on every physics step of contact with the object named "Boat_Rigid", so
        // UpOffsetBoat is called repeatedly while they touch.
        if (DronBoatCollision)
        {
            if (other.gameObject.name == "Boat_Rigid")
            {
                Dron_Controller.UpOffsetBoat();
            }
        }
    }

    public void PlaySound(float power)
    {
        // The upper bound is exclusive, so ClipVariat must not exceed the length of Audio_Clip.
        Audio_ID = Random.Range(0, ClipVariat);

        float powerForSound = power;
        if (powerForSound >= 1)
        {
            powerForSound = 1f;
        }

        Audio_Source.clip = Audio_Clip[Audio_ID];
        // Volume uses the raw speed while pitch uses the copy clamped to 1. For speed 0.5, volume
        // is 0.7 × Volume and pitch is 0.7 to 0.75 × Pitch; any speed of 1 or more gives pitch 0.8
        // to 0.9 × Pitch.
        Audio_Source.volume = (0.2f + power) * Volume;
        Audio_Source.pitch = (0.6f + (Random.Range(0.2f, 0.3f) * powerForSound)) * Pitch;
        Audio_Source.Play();
    }

}
