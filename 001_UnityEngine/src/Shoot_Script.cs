/*
 * Drives an NPC's gunfire: muzzle flash, sound, a raycast from the muzzle, damage to the player,
 * and pooled impact effects. Callers invoke Shoot_Func every frame. It counts down a timer and
 * calls Shoot_Play at the fire interval. Shoot_Play aims with random spread, plays the effects and
 * calls RaycastShoot. RaycastShoot stores the hit normal, starts Spawn_BulletHit at the hit point
 * and, when the player is hit, starts Shoot_Damage. Impact effects come from a ring pool built in
 * Start, which is also used by particle collisions arriving through Spawn_BulletHit_FromPart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shoot_Script : MonoBehaviour
{

    public Buratino_Controller BuratinoController;
    public Spider_Enemy SpiderEnemy; 
    public bool MinaDron;


    public ParticleSystem ShootFX;

    public ParticleSystem ShootFX_Smoke;

    public Light ShootLight;

    public Transform ShootLight_Transform;

    /// <summary>
    /// Random spread added to the muzzle's local Euler angles, between -1 and 1 degree on each axis
    /// per shot.
    /// </summary>
    private Vector3 Shoot_Offset;

    /// <summary>
    /// Shot counter. When it reaches 2, the muzzle is reset to (0, 90, 0). At 4 or more with
    /// LookRaycast_Cash set, the muzzle re-aims at the camera and the counter returns to 0.
    /// </summary>
    private int ShootID;

    public Transform Target;

    public Transform Player_CameraTr;
    private RaycastHit hit_ShootCast;
    public LayerMask ShootCast_Mask;

    public PlayerController Player_Controller;

    [Header("POOL __________________________")]
    public GameObject Hit_Smoke_Prefab;
    /// <summary>
    /// Ring pool of Hit_Smoke_Int impact objects. The parallel arrays share one index, Hit_ID.
    /// </summary>
    private GameObject[] Pool_Hit_Smoke;
    private Transform[] Pool_Hit_Smoke_TR;
    private ParticleSystem[] Pool_Hit_Smoke_Part;

    /// <summary>
    /// Surface normal of the last raycast hit. Every impact faces against it, including impacts
    /// spawned from particle collisions.
    /// </summary>
    private Vector3 normal;

    /// <summary>
    /// Spawn_BulletHit sets volume and pitch on these entries, so the prefab needs an AudioSource.
    /// </summary>
    private AudioSource[] Pool_Hit_Sound;

    public int Hit_ID;

    private string NameCash;

    /// <summary>
    /// Cached waits, reused by every coroutine run instead of allocating a new one per shot.
    /// </summary>
    private readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
    private readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
    private readonly WaitForSeconds wfs_006 = new WaitForSeconds(0.06f);

    [Header("Sound __________________________")]
    public AudioSource ShootSound1;
    public AudioSource ShootSound2;
    public bool Sound_Var;

    /// <summary>
    /// Pool size. Start sizes the arrays from it, so it must be set before Start runs.
    /// </summary>
    public int Hit_Smoke_Int = 10;

    public void Spawn_BulletHit_FromPart(Vector3 pose)
    {
        StartCoroutine(Spawn_BulletHit(pose));
    }

    IEnumerator Spawn_BulletHit(Vector3 pose)
    {
        // Hit_ID is read after the 0.1-second wait, so the slot is whichever one is current when
        // this coroutine wakes.
        yield return wfs_01;
        
        Pool_Hit_Smoke[Hit_ID].SetActive(true);
        
        Pool_Hit_Smoke_TR[Hit_ID].position = pose;
        
        Pool_Hit_Smoke_Part[Hit_ID].Play();

        Pool_Hit_Sound[Hit_ID].volume = Random.Range(0.3f,1f);

        Pool_Hit_Sound[Hit_ID].pitch = Random.Range(0.9f, 1.2f);

        Pool_Hit_Sound[Hit_ID].Play();

        // Points the impact along the negated value of normal at the moment this line runs.
        Pool_Hit_Smoke_TR[Hit_ID].rotation = Quaternion.LookRotation(-normal, Vector3.up);

        // Advance and wrap: with 10 slots, the 11th impact reuses slot 0 and replays the oldest
        // effect.
        Hit_ID++;

        if (Hit_ID >= Hit_Smoke_Int)
        {
            Hit_ID = 0;
        }
    }


    void Start()
    {

        Pool_Hit_Smoke = new GameObject[Hit_Smoke_Int];
        Pool_Hit_Smoke_TR = new Transform[Hit_Smoke_Int];
        Pool_Hit_Smoke_Part = new ParticleSystem[Hit_Smoke_Int];

        Pool_Hit_Sound = new AudioSource[Hit_Smoke_Int];

        for (int i = 0; i < Hit_Smoke_Int; i++)
        {
            // Each pooled object is created at this transform and stays inactive until an impact
            // needs it.
            Pool_Hit_Smoke[i] = Instantiate(Hit_Smoke_Prefab, transform.position, transform.rotation);
            Pool_Hit_Smoke[i].SetActive(false);
            Pool_Hit_Smoke_TR[i] = Pool_Hit_Smoke[i].transform;
            
            if(Pool_Hit_Smoke[i].GetComponent<AudioSource>())
            {
                Pool_Hit_Sound[i] = Pool_Hit_Smoke[i].GetComponent<AudioSource>();
            }

            // Requires a Particle_Connector on the prefab; its PartComp is the system that plays
            // on impact.
            Pool_Hit_Smoke_Part[i] = Pool_Hit_Smoke[i].GetComponent<Particle_Connector>().PartComp;
        }

    }

    void OnEnable()
    {
        ShootLight.enabled = false;
    }

    public void ShootOff()
    {
        ShootLight.enabled = false;
        ShootFX.Stop();
        ShootFX_Smoke.Stop();
    }

    IEnumerator Shoot_Damage(float damage_Set)
    {
        // Damage lands 0.2 seconds after the shot. Camera shake and blood play even if the player
        // is already dead, but health changes only while the player is alive.
        yield return wfs_02;

        Player_Controller.MouseLook.CameraHit_Noise(2f);
        Player_Controller.BloodEffect(0);


        if (!Player_Controller.DamageController.Dead)
        {
            // Each assigned source adds its own damage, so a shooter with both a Buratino
            // controller and a spider reference deals both. A drone deals a flat 5 that ignores
            // damage_Set.
            if (BuratinoController)
            {
                Player_Controller.DamageController.Damage_From_NPC(BuratinoController.Damage_FromNPC_Shoot * damage_Set);
                Player_Controller.Player_SoundController.Damage_Scream_Play(8);
            }
            if (SpiderEnemy)
            {
                Player_Controller.DamageController.Damage_From_NPC(SpiderEnemy.Damage_FromNPC_Shoot * damage_Set);
                Player_Controller.Player_SoundController.Damage_Scream_Play(8);
            }
            if (MinaDron)
            {
                Player_Controller.DamageController.Damage_From_NPC(5f);
                Player_Controller.Player_SoundController.Damage_Scream_Play(8);
            }
        }
    }

    void RaycastShoot(bool damage, float damage_Set)
    {
        // Casts 100 units along the muzzle's forward axis, limited to ShootCast_Mask. A miss
        // produces no impact, sound or damage.
        if (Physics.Raycast(ShootLight_Transform.position, ShootLight_Transform.TransformDirection(Vector3.forward), out hit_ShootCast, 100f, ShootCast_Mask))
        {
            NameCash = hit_ShootCast.collider.name;

            if(NameCash == "Vehicle3")
            {
                hit_ShootCast.collider.gameObject.SendMessage("MetallHitSound", hit_ShootCast.point);
            }

            // The player is recognised by collider name, or by a DorvenoForDrone-tagged collider
            // when a player controller is known. Damage is applied only when the caller passes
            // damage as true.
            if (NameCash == "PlayerPrefab" || NameCash == "PlayerCamera" || (hit_ShootCast.collider.CompareTag("DorvenoForDrone") && Player_Controller))
            {
                if (damage)
                {
                    StartCoroutine(Shoot_Damage(damage_Set));
                }
            }

            Damage_Prop Inter_Script;

            if (hit_ShootCast.collider.CompareTag("Sosulka_Damage") && hit_ShootCast.collider.gameObject.TryGetComponent(out Inter_Script))
            {
                // The tag and the component must both match, and of those only IDs 13, 14 and 6
                // are damaged, by 1 per shot.
                if(Inter_Script.ID == 13 || Inter_Script.ID == 14 || Inter_Script.ID == 6)
                {
                    Inter_Script.SosulkaDamage(1f);
                }
            }

            // Stored before the impact coroutine starts, so that impact is oriented by this hit.
            normal = hit_ShootCast.normal;

            StartCoroutine(Spawn_BulletHit(hit_ShootCast.point));

            if(hit_ShootCast.collider.CompareTag("Otskok_Surface_Metall") || hit_ShootCast.collider.CompareTag("Metall_Surface"))
            {
                // Reads the slot at the current Hit_ID, which the impact started above will take
                // when its wait ends, unless another impact wakes first. The metal sound plays
                // immediately, before the smoke appears.
                if (Pool_Hit_Smoke[Hit_ID].TryGetComponent(out Particle_Connector ConnectorComp) && ConnectorComp.MetallSound.gameObject.activeInHierarchy)
                {
                    ConnectorComp.MetallSound.pitch = Random.Range(0.85f, 1.15f);
                    ConnectorComp.MetallSound.Play();
                }
            }
        }
    }

    /// <summary>
    /// The first shot comes 0.1 seconds after firing starts; later shots come every shootTimerRef
    /// seconds.
    /// </summary>
    private float shootTimer = 0.1f;
    public float shootTimerRef = 0.15f;
    public void Shoot_Func(bool LookRaycast_Cash, Transform Target_TR, int TargetAlwaise, bool damage, float damage_Set)
    {

        // Target is taken from the first call and kept. Later Target_TR values are ignored while
        // Target is set.
        if(Target == null)
        {
            Target = Target_TR;
        }

        // The countdown uses Time.deltaTime, so the fire rate depends on Shoot_Func being called
        // once per frame.
        shootTimer -= Time.deltaTime;

        if(shootTimer <= 0)
        {
            Shoot_Play(LookRaycast_Cash, TargetAlwaise, damage, damage_Set);
            
            shootTimer = shootTimerRef;
        }

    }

    public void Shoot_Play(bool LookRaycast_Cash, int TargetAlwaise, bool damage, float damage_Set)
    {
        Shoot_Offset.x = Random.Range(-1f, 1f);
        Shoot_Offset.y = Random.Range(-1f, 1f);
        Shoot_Offset.z = Random.Range(-1f, 1f);


        ShootID += 1;

        if(ShootID == 2)
        {
            ShootLight_Transform.localEulerAngles = new Vector3(0, 90, 0);
        }

        if(Player_Controller == null)
        {
            // The player controller and the camera are resolved from Target on the first shot, so
            // Target must carry a PlayerController if none is assigned.
            Player_Controller = Target.gameObject.GetComponent<PlayerController>();
        }

        if(Player_CameraTr == null)
        {
            Player_CameraTr = Player_Controller.PlayerCamera_TR;
        }

        // When TargetAlwaise is 1, every shot aims at the camera. Otherwise, with LookRaycast_Cash
        // set, the muzzle re-aims only every fourth shot.
        if(TargetAlwaise == 1)
        {
            ShootLight_Transform.LookAt(Player_CameraTr, Vector3.forward);
        }

        if(LookRaycast_Cash && ShootID >= 4)
        {
            ShootLight_Transform.LookAt(Player_CameraTr, Vector3.forward);
            ShootID = 0;
        }

        // The offset is added to the current angles, so between re-aims the offsets accumulate as
        // a random walk.
        ShootLight_Transform.localEulerAngles += Shoot_Offset;

        ShootLight.enabled = true;

        ShootLight.intensity = Random.Range(0.5f, 1.3f);

            ShootFX.Play();
            ShootFX_Smoke.Play();
       
        StartCoroutine(Shoot_Play_Light());

        RaycastShoot(damage, damage_Set);
    }

    IEnumerator Shoot_Play_Light()
    {
        // Alternates between the two sources so that consecutive shots can overlap. If ShootSound1
        // is missing, the else branch plays ShootSound2 instead.
        Sound_Var = !Sound_Var;

        if(Sound_Var && ShootSound1)
        {
            ShootSound1.pitch = Random.Range(0.95f, 1.5f);
            ShootSound1.Play();
        }
        else if(ShootSound2)
        {
            ShootSound2.pitch = Random.Range(0.95f, 1.5f);
            ShootSound2.Play();
        }

        // The flash light stays on for 0.06 seconds.
        yield return wfs_006;


        ShootLight.enabled = false;
    }
}
