/*
 * A Unity component that resolves tool and gun hits with sphere casts, applies damage and physics
 * pushes to whatever was struck, and marks the hit point with pooled decals, particles and sounds.
 * Shoot_1_Func picks a cast origin and radius and checks for a hit. On a hit it starts
 * Shoot_1_FuncTimer once, or four times through GunShoot_Drob; each run re-casts, sorts the target
 * into Bullet_Tag_Variant by tag, calls Attack_Damage, places a decal and calls Spawn_Particle.
 * These steps hand data to each other through fields such as TargetGO, normal,
 * Bullet_TransformCash and Bullet_ID rather than through parameters. Start must run first, because
 * it builds the pools, effect instances and the two sound emitters. Update ages and hides the
 * decals.
 */
using System;
using System.Collections;
using UnityEngine;

public class GunController:MonoBehaviour
{
    /// <summary>
    /// Source of the base damage values that Attack_Damage picks from by weapon and upgrade level.
    /// </summary>
    public Damage_Controller DamageController;
    private float DamagePowerDebug;
    /// <summary>
    /// Recomputed on each shot whose GunType is not 1, as (|factorX| + |factorY|) * 0.01 capped at
    /// 0.1; for example factorX 3 and factorY -4 give 0.07.
    /// </summary>
    public float Random_Offs;
    private int RandomAttack;
    private float Random_VecShoot;
    private Vector3 VecShoot;
    /// <summary>
    /// Chooses the damage branch in Attack_Damage: 0 reads the tool values, 1 the gun values, 2
    /// Damage_Uzi. Any other value leaves DamagePower as it was.
    /// </summary>
    public int Gun_ID;
    /// <summary>
    /// Indexes BulletVariant.BulletsVar when a decal is shown; the value 1 also turns on the bounce
    /// check, gamepad vibration, the tool snow splash and the layered concrete sound.
    /// </summary>
    public int GunType;
    private GameObject Main_BP;
    /// <summary>
    /// Ring index shared by all three decal pools; Pool advances it only after a decal is actually
    /// placed.
    /// </summary>
    public int Bullet_ID;
    /// <summary>
    /// Surface class of the latest hit: 0 other, 1 metal, 2 snow, 3 water, 4 body, 5 wood, 6 soft,
    /// 7 no-decal subject. It selects the pool, the sparks and the sound clip set.
    /// </summary>
    public int Bullet_Tag_Variant;
    public Inventar_Controller InventarController;
    private int SpawnBulletRandom;
    private Vector3 Bullet_Rot_Cash;
    private Vector3 Bullet_Scale_Cash;
    /// <summary>
    /// Hit normal of the latest cast; BulletTransform turns the decal to face along its opposite.
    /// </summary>
    private Vector3 normal;
    /// <summary>
    /// Object whose collider the latest cast hit; Attack_Damage reads it rather than taking a
    /// parameter.
    /// </summary>
    public GameObject TargetGO;
    /// <summary>
    /// Parent of the next placed decal: either a "BulletsParent" child of the target, so the decal
    /// moves with it, or the shared Main_BP.
    /// </summary>
    private Transform BulletParentMy;
    /// <summary>
    /// Pool slot chosen for the current hit, finished by BulletTransform.
    /// </summary>
    private GameObject Bullet_TransformCash;
    private float Distance;
    /// <summary>
    /// Travel-time estimate written by Shoot_1_Func from the hit distance.
    /// </summary>
    private float ShootTimer;
    private Damage_Prop Damage_Prop_Cash;
    /// <summary>
    /// Random spread added to the aim direction; zeroed for the first pellet.
    /// </summary>
    private Vector3 Razbros_Vector;
    private Vector3 Shoot_vector_Fin;
    /// <summary>
    /// Concrete prefab variants; Start picks index 0 or 1, so at least two entries are needed.
    /// Metall_Bullet and Snow_Bullet follow the same rule.
    /// </summary>
    public GameObject[] Concrete_Bullet1;
    private GameObject[] Concrete_Bullet_List;
    /// <summary>
    /// Remaining lifetime in seconds for each concrete slot; Update counts it down and the shot
    /// code resets it to Bullet_Life on reuse.
    /// </summary>
    private float[] Concrete_Bullet_Timer;
    public Transform RaycastTR1;
    public Transform RaycastTR_Tool;
    public Transform RaycastTR_Gun;
    /// <summary>
    /// Shared by both casts, so the second cast overwrites the gating hit from Shoot_1_Func.
    /// </summary>
    private RaycastHit hit1;
    private Vector3 BulletPosition_Cash;
    public LayerMask ShootMask1;
    public LayerMask ShootMask1_Reserve;
    private Vector3 Bullet_Scale_CashDinamic;
    public GameObject[] Metall_Bullet;
    private GameObject[] Metall_Bullet_List;
    private float[] Metall_Bullet_Timer;
    private Vector3 Bullet_Scale_CashDinamic2;
    public GameObject HitSound_Prefab;
    /// <summary>
    /// Two emitters are used in turn so a new hit sound does not cut off the one still playing.
    /// </summary>
    private GameObject[] HitSound;
    private AudioSource[] HitSound_Source;
    private bool HitSound_ID;
    private int HitSound_ID_int;
    private int Hit_Sound_ID;
    /// <summary>
    /// Every clip array here is indexed with Random.Range(0, 3), so each needs at least three
    /// clips.
    /// </summary>
    public AudioClip[] Metall_Tool_Hit_Sound;
    public AudioClip[] Metall_Hit_Sound;
    public AudioClip[] Concrete_Hit_Sound;
    public AudioClip[] Wood_Hit_Sound;
    public AudioClip[] Snow_Hit_Sound;
    public AudioClip[] Water_Hit_Sound;
    public AudioClip[] Body_Hit_Sound;
    public GameObject[] Snow_Bullet;
    private GameObject[] Snow_Bullet_List;
    private float[] Snow_Bullet_Timer;
    private Vector3 Bullet_Scale_CashDinamic3;
    [Header("  Дым от удара тулза ________________________________________________________")]
    public GameObject ToolSmoke_Pref;
    public GameObject ToolSmoke;
    private Transform ToolSmokeTR;
    private ParticleSystem ToolSmokePart;
    [Header("  Искры от удара тулза ________________________________________________________")]
    public GameObject ToolSparks_Pref;
    public GameObject ToolSparks;
    private Transform ToolSparksTR;
    private ParticleSystem ToolSparksPart;
    [Header("  HeatDistort ________________________________________________________")]
    public GameObject HeatDist_Pref;
    public GameObject HeatDist;
    private Transform HeatDistTR;
    private ParticleSystem HeatDistPart;
    [Header(" Damage, Enemy, Crush GO ________________________________________________________")]
    public GameObject Attack_Target;
    private Buratino_Controller BuratinoController;
    private Spider_Enemy SpiderEnemy;
    /// <summary>
    /// Result of the one-in-four roll in Otskok.
    /// </summary>
    private int OtskokID;
    private NPC_Damage _NPCDamage;
    
    /// <summary>
    /// Builds everything the shot path reuses: one instance of each hit effect, the decal pools,
    /// and two hit-sound emitters. Nothing is instantiated per shot after this.
    /// </summary>
    private void Start()
    {
        // Effects are created once at the origin and only moved and replayed at each hit point.
        ToolSmoke = Instantiate(ToolSmoke_Pref,new Vector3(0f, 0f, 0f),transform.rotation);
        HeatDist = Instantiate(HeatDist_Pref, new Vector3(0f, 0f, 0f), transform.rotation);
        ToolSparks = Instantiate(ToolSparks_Pref,new Vector3(0f, 0f, 0f),transform.rotation);
        ToolSmokeTR = ToolSmoke.gameObject.transform;
        HeatDistTR = HeatDist.gameObject.transform;
        ToolSparksTR = ToolSparks.gameObject.transform;
        ToolSmokePart = ToolSmoke.gameObject.GetComponent<ParticleSystem>();
        HeatDistPart = HeatDist.gameObject.GetComponent<ParticleSystem>();
        ToolSparksPart = ToolSparks.gameObject.GetComponent<ParticleSystem>();
        // The empty object is cloned, and the clone becomes the fallback parent for decals on
        // targets without their own BulletsParent.
        GameObject gameObject = new GameObject();
        Main_BP = Instantiate(gameObject);
        Main_BP.name = "BulletsParent_Main";
        // All pool and timer arrays are sized from Bullet_Number at this moment; Update loops up
        // to the current Bullet_Number, so the value must not grow after Start.
        Concrete_Bullet_List = new GameObject[Bullet_Number];
        Concrete_Bullet_Timer = new float[Bullet_Number];
        Metall_Bullet_List = new GameObject[Bullet_Number];
        Metall_Bullet_Timer = new float[Bullet_Number];
        Snow_Bullet_List = new GameObject[Bullet_Number];
        Snow_Bullet_Timer = new float[Bullet_Number];
        for (var BulletMass = 0; BulletMass < Bullet_Number; BulletMass++)
        {
            // The integer overload gives 0 or 1, and the same index picks the prefab for the
            // concrete, metal and snow slot at this position.
            SpawnBulletRandom = UnityEngine.Random.Range(0,2);
            Concrete_Bullet_List[BulletMass] = Instantiate(Concrete_Bullet1[SpawnBulletRandom],transform.position,transform.rotation);
            Concrete_Bullet_List[BulletMass].SetActive(false);
            // Timers start full, but the slot stays inactive until a hit uses it.
            Concrete_Bullet_Timer[BulletMass] = Bullet_Life;
            Metall_Bullet_List[BulletMass] = Instantiate(Metall_Bullet[SpawnBulletRandom],transform.position,transform.rotation);
            Metall_Bullet_List[BulletMass].SetActive(false);
            Metall_Bullet_Timer[BulletMass] = Bullet_Life;
            Snow_Bullet_List[BulletMass] = Instantiate(Snow_Bullet[SpawnBulletRandom],transform.position,transform.rotation);
            Snow_Bullet_List[BulletMass].SetActive(false);
            Snow_Bullet_Timer[BulletMass] = Bullet_Life;
        }
        // Exactly two emitters, matching the 0/1 toggle in Spawn_Particle and Spawn_SnowBall.
        HitSound = new GameObject[2];
        HitSound_Source = new AudioSource[2];
        HitSound[0] = Instantiate(HitSound_Prefab,new Vector3(0f, 0f, 0f),transform.rotation);
        HitSound[1] = Instantiate(HitSound_Prefab, new Vector3(0f, 0f, 0f), transform.rotation);
        HitSound_Source[0] = HitSound[0].GetComponent<AudioSource>();
        HitSound_Source[1] = HitSound[1].GetComponent<AudioSource>();
    }

    /// <summary>
    /// Finishes a decal placed by Shoot_1_FuncTimer. It rotates the slot so its forward axis points
    /// into the surface, adds a random roll of up to 150 degrees either way so repeated marks
    /// differ, activates it, applies Bullet_Scale_Cash and reparents it.
    /// </summary>
    private void BulletTransform()
    {
        Bullet_TransformCash.transform.rotation = Quaternion.LookRotation(-normal, Vector3.up);
        Bullet_Rot_Cash = Bullet_TransformCash.transform.localEulerAngles;
        Bullet_Rot_Cash.z += UnityEngine.Random.Range(-150.0f, 150.0f);
        Bullet_TransformCash.transform.localEulerAngles = Bullet_Rot_Cash;
        Bullet_TransformCash.SetActive(true);
        // With UziState set the decal is half size; a rolled scale of 0.18 becomes 0.09.
        if (InventarController.UziState)
        {
            Bullet_TransformCash.transform.localScale = Bullet_Scale_Cash * 0.5f;
        }
        else
        {
            Bullet_TransformCash.transform.localScale = Bullet_Scale_Cash;
        }
        // Reparenting comes last, after position, rotation and scale have been set in world terms.
        Bullet_TransformCash.transform.parent = BulletParentMy;
    }

    /// <summary>
    /// Advances the shared ring index; with Bullet_Number 10 it goes 8, 9, 0, so the oldest slot in
    /// each pool is reused next.
    /// </summary>
    private void Pool()
    {
        Bullet_ID++;
        if (Bullet_ID >= Bullet_Number)
        {
            Bullet_ID = 0;
        }
    }

    /// <summary>
    /// Applies the effects of a hit on TargetGO. It first sets DamagePower and DamageAnim_TimeSpeed
    /// from Gun_ID and the inventory upgrade level. It then passes them to an enemy's NPC_Damage,
    /// pushes loose rigidbodies, damages wood tools and damageable props, and notifies a partner
    /// drone. Upgrade levels other than 0 or 1 keep the previous DamagePower.
    /// </summary>
    private void Attack_Damage()
    {
        // Reset each hit so only Gun_ID 2 ends up with the slowed value.
        DamageAnim_TimeSpeed = 1f;
        if (Gun_ID == 0)
        {
            if (InventarController.ToolUpgrade == 0)
            {
                DamagePower = DamageController.Damage_Tool;
            }
            if (InventarController.ToolUpgrade == 1)
            {
                DamagePower = DamageController.Damage_Tool_Up1;
            }
        }
        if (Gun_ID == 1)
        {
            if (InventarController.GunUpgrade == 0)
            {
                DamagePower = DamageController.Damage_Gun;
            }
            if (InventarController.GunUpgrade == 1)
            {
                DamagePower = DamageController.Damage_Gun_Up1;
            }
            // Random side value in [-2, 2] stored on the player controller; it is copied into
            // NPC_Damage.AttackVector further down.
            InventarController.Player_Controller.AttackVector = UnityEngine.Random.Range(-2f, 2f);
        }
        if (Gun_ID == 2)
        {
            DamagePower = DamageController.Damage_Uzi;
            // Uzi hits give enemies a much smaller animation time speed, 0.01 instead of 1.
            DamageAnim_TimeSpeed = 0.01f;
            InventarController.Player_Controller.AttackVector = UnityEngine.Random.Range(-0.6f, 0.6f);
        }
        // An enemy hit needs both the Metall_Enemy tag and an NPC_Damage component. It may link to
        // a Buratino_Controller, a Spider_Enemy or both; with both, Attack_Target ends on the
        // spider.
        if (TargetGO.CompareTag("Metall_Enemy") && TargetGO.TryGetComponent(out NPC_Damage _NPCDamage))
        {
          if(_NPCDamage.BuratinoController)
            {
                BuratinoController = TargetGO.GetComponent<NPC_Damage>().BuratinoController;
              Attack_Target = BuratinoController.gameObject;
              // The player reference is assigned only when the enemy has none, so an existing link
              // is kept.
              if (!BuratinoController.Player_Controller)
                {
                    BuratinoController.Player_Controller =InventarController.Player_Controller;
                }
                _NPCDamage.Damage_Level_FromGun = DamagePower;
                BuratinoController.DamageAnim_TimeSpeed = DamageAnim_TimeSpeed;
                BuratinoController.Gun_ID = Gun_ID;
            }
            if(_NPCDamage.SpiderEnemy)
            {
                SpiderEnemy = _NPCDamage.SpiderEnemy;
                Attack_Target = SpiderEnemy.gameObject;
                if (!SpiderEnemy.Player_Controller)
                {
                    SpiderEnemy.Player_Controller =InventarController.Player_Controller;
                }
                _NPCDamage.Damage_Level_FromGun = DamagePower;
                SpiderEnemy.DamageAnim_TimeSpeed = DamageAnim_TimeSpeed;
                SpiderEnemy.Gun_ID = Gun_ID;
            }
            
            if (Gun_ID == 0)
            {
                InventarController.Player_Controller.MouseLook.CameraHit_Noise(2f);
            }
            // AttackVector is copied before Damage_Func so the damage call sees this hit's values.
            // Damage_Func runs even when neither enemy link is set.
            _NPCDamage.AttackVector = InventarController.Player_Controller.AttackVector;
            _NPCDamage.Damage_Func();
        }
        Rigidbody Rigidbody_Cash;
        Base_Door_Script Base_Door_Script_Cash;
        ToolAction ToolAction_Cash;
        RiverRigidCollision RiverRigidCollision_Cash;
        // Doors are excluded even when they carry a Rigidbody.
        if (TargetGO.TryGetComponent(out Rigidbody_Cash) && !TargetGO.TryGetComponent(out Base_Door_Script_Cash))
        {
            // Ordinary bodies get an impulse along the aim direction of ToolAttackPower * 2, plus
            // torque about this object's right axis.
            if (!TargetGO.CompareTag("Boat_tag") && !TargetGO.CompareTag("NoForce") &&
                !TargetGO.CompareTag("RiverRigid"))
            {
                Rigidbody_Cash.AddForce(RaycastTR1.TransformDirection(Vector3.forward) *
                                        InventarController.ToolAttackPower * 2f, ForceMode.Impulse);
                Rigidbody_Cash.AddTorque(transform.right * InventarController.ToolAttackPower + transform.up);
            }
            // River bodies get a tenth of the push (0.2 instead of 2, and torque * 0.1) and play
            // their water particles.
            if (TargetGO.CompareTag("RiverRigid"))
            {
                Rigidbody_Cash.AddForce(RaycastTR1.TransformDirection(Vector3.forward) *
                                        InventarController.ToolAttackPower * 0.2f, ForceMode.Impulse);
                Rigidbody_Cash.AddTorque(
                    (transform.right * InventarController.ToolAttackPower + transform.up) * 0.1f);
                if (TargetGO.TryGetComponent(out RiverRigidCollision_Cash))
                {
                    RiverRigidCollision_Cash.WaterPartPlay();
                }
            }
            // Nested in the rigidbody branch, so a ToolAction is damaged only on an object that
            // also has a Rigidbody and is not a door, and only when marked Wood.
            if (TargetGO.TryGetComponent(out ToolAction_Cash))
            {
                if (ToolAction_Cash.Wood)
                {
                    ToolAction_Cash.Damage();
                }
            }
        }
        if (TargetGO.TryGetComponent(out Damage_Prop_Cash))
        {
            // Props are damaged when tagged Sosulka_Damage or when their ID is in the list; IDs
            // such as 2 or 6 are skipped unless the tag matches.
            if ((bool)Damage_Prop_Cash && (TargetGO.CompareTag("Sosulka_Damage") || Damage_Prop_Cash.ID == 1 ||
                                           Damage_Prop_Cash.ID == 3 ||
                                           Damage_Prop_Cash.ID == 4 || Damage_Prop_Cash.ID == 5 ||
                                           Damage_Prop_Cash.ID == 7 ||
                                           Damage_Prop_Cash.ID == 8 || Damage_Prop_Cash.ID == 9 ||
                                           Damage_Prop_Cash.ID == 10 ||
                                           Damage_Prop_Cash.ID == 11 || Damage_Prop_Cash.ID == 12))
            {
                // The prop gets the inventory reference before SosulkaDamage runs.
                Damage_Prop_Cash.InventarController = InventarController;
                Damage_Prop_Cash.SosulkaDamage(DamagePower);
            }
        }
        Partner_Dron Partner_Dron_Cash;
        if (TargetGO.CompareTag("Partner_Dron_Tag") && TargetGO.TryGetComponent(out Partner_Dron_Cash))
        {
                Partner_Dron_Cash.DamageDorveno();
        }
    }
    /// <summary>
    /// Entry point for one attack. RayID 0 casts from the tool point with radius 0.2, RayID 1 from
    /// the gun point with radius 0.002; other values keep the last origin and radius. Gun_Type 0
    /// resolves one hit and Gun_Type 1 fires the four-pellet spread, while the GunType field still
    /// controls decals and sounds.
    /// </summary>
    public void Shoot_1_Func(int RayID,int Gun_Type,int ToolAttackID)
    {
        if (RayID == 0)
        {
            RaycastTR1 = RaycastTR_Tool;
            radiusCast = 0.2f;
        }
        if (RayID == 1)
        {
            radiusCast = 0.002f;
            RaycastTR1 = RaycastTR_Gun;
        }
        // This cast only checks that something is in reach; the coroutines re-cast and resolve the
        // hit.
        if (Physics.SphereCast(RaycastTR1.position, radiusCast,RaycastTR1.TransformDirection(Vector3.forward), out hit1, ShootDist1, ShootMask1))
        {
            Distance = Vector3.Distance(RaycastTR1.position, hit1.point);
            // 15 m gives 0.1 s; 45 m would give 0.3, capped to 0.2.
            ShootTimer = Distance / 150.0f;
            if (ShootTimer >= 0.2f)
            {
                ShootTimer = 0.2f;
            }
            if (Gun_Type == 0)
            {
                StartCoroutine(Shoot_1_FuncTimer(0,ToolAttackID));
            }
            if (Gun_Type == 1)
            {
                StartCoroutine(GunShoot_Drob());
            }
        }
    }

    /// <summary>
    /// Spread shot: one straight pellet, then three with random spread, 0.02 s apart. All pass
    /// ToolAttackID 0, so none can trigger Otskok.
    /// </summary>
    IEnumerator GunShoot_Drob()
    {
        DamagePowerDebug = 0f;
        StartCoroutine(Shoot_1_FuncTimer(0,0));
        yield return wfs_002;
        StartCoroutine(Shoot_1_FuncTimer(1,0));
        yield return wfs_002;
        StartCoroutine(Shoot_1_FuncTimer(1,0));
        yield return wfs_002;
        StartCoroutine(Shoot_1_FuncTimer(1,0));
    }

    /// <summary>
    /// Integer Range(0, 4) gives 0 to 3, so the bounce sound and "ToolOtskok" animation play on
    /// about one hit in four.
    /// </summary>
    public void Otskok()
    {
        OtskokID = UnityEngine.Random.Range(0, 4);
        if (OtskokID == 2)
        {
            InventarController.Player_Controller.Player_SoundController.Damage_Scream_PlayOtskok(4);
            InventarController.Player_Controller.HandsAnimator.SetTrigger("ToolOtskok");
        }
    }
    /// <summary>
    /// Resolves one hit. After a zero-length wait it re-casts from RaycastTR1 with radiusCast, both
    /// as left by the most recent Shoot_1_Func call, and optionally adds spread. It classifies the
    /// target by tag, applies damage, picks and positions a pool slot, then plays effects. The
    /// decal is finalized only for decal-bearing variants.
    /// </summary>
    IEnumerator Shoot_1_FuncTimer(int Razbros,int ToolAttackID)
    {
        yield return wfs_0;
        if (GunType != 1)
        {
            // For example factorX 3 and factorY -4 give 7 * 0.01 = 0.07, under the 0.1 cap.
            Random_Offs = Mathf.Abs(InventarController.Player_Controller.factorX) + Mathf.Abs(InventarController.Player_Controller.factorY);
            Random_Offs *= 0.01f;
            if (Random_Offs >= 0.1f)
            {
                Random_Offs = 0.1f;
            }
            VecShoot = RaycastTR1.TransformDirection(Vector3.forward);
        }
        Shoot_vector_Fin = RaycastTR1.TransformDirection(Vector3.forward);
        Razbros_Vector.x = 0f;
        Razbros_Vector.y = 0f;
        Razbros_Vector.z = 0f;
        // Each axis gets up to ±0.05 added to the unit forward vector; gun upgrade 1 shrinks that
        // to ±0.0005, which makes pellets nearly straight.
        if (Razbros == 1)
        {
            Razbros_Vector.x = UnityEngine.Random.Range(-0.05f, 0.05f);
            Razbros_Vector.y = UnityEngine.Random.Range(-0.05f, 0.05f);
            Razbros_Vector.z = UnityEngine.Random.Range(-0.05f, 0.05f);
            if (InventarController.GunUpgrade == 1)
            {
                Razbros_Vector *= 0.01f;
            }
        }
        Shoot_vector_Fin += Razbros_Vector;
        if (Physics.SphereCast(RaycastTR1.position,radiusCast,Shoot_vector_Fin, out hit1 , ShootDist1,ShootMask1))
        {
            normal = hit1.normal;
            TargetGO = hit1.collider.gameObject;
            BulletPosition_Cash = hit1.point;
            // Only the listed tags are sorted into variants 1 to 7; any other tag falls to 0, the
            // concrete look.
            if (TargetGO.CompareTag("Metall_Surface") || TargetGO.CompareTag("SnowTerrain") ||
                TargetGO.CompareTag("Metall_Enemy") ||
                TargetGO.CompareTag("RiverWater") || TargetGO.CompareTag("People_Body") ||
                TargetGO.CompareTag("Otskok_Surface_Metall") || TargetGO.CompareTag("VentMetall") ||
                TargetGO.CompareTag("Wood_Surface") || TargetGO.CompareTag("Wood_Surface_Otskok") || TargetGO.CompareTag("Partner_Dron_Tag") ||
                TargetGO.CompareTag("SoftSurface") || TargetGO.CompareTag("WoodHard") ||
                TargetGO.CompareTag("Subject_No_Bullet"))
            {
                if (TargetGO.CompareTag("Metall_Surface") || TargetGO.CompareTag("Metall_Enemy") ||
                    TargetGO.CompareTag("Otskok_Surface_Metall") ||
                    TargetGO.CompareTag("VentMetall") || TargetGO.CompareTag("Partner_Dron_Tag"))
                {
                    Bullet_Tag_Variant = 1;
                    // The bounce roll needs both the GunType field set to 1 and a ToolAttackID of
                    // 1 from the caller.
                    if (GunType == 1 && ToolAttackID == 1)
                    {
                        Otskok();
                    }
                }
                if (TargetGO.CompareTag("SnowTerrain"))
                {
                    Bullet_Tag_Variant = 2;
                }
                if (TargetGO.CompareTag("RiverWater"))
                {
                    Bullet_Tag_Variant = 3;
                }
                if (TargetGO.CompareTag("People_Body"))
                {
                    Bullet_Tag_Variant = 4;
                }
                if (TargetGO.CompareTag("Wood_Surface") || TargetGO.CompareTag("Wood_Surface_Otskok") || TargetGO.CompareTag("WoodHard"))
                {
                    Bullet_Tag_Variant = 5;
                }
                if (TargetGO.CompareTag("SoftSurface"))
                {
                    Bullet_Tag_Variant = 6;
                }
                if (TargetGO.CompareTag("Subject_No_Bullet"))
                {
                    Bullet_Tag_Variant = 7;
                }
            }
            else
            {
                Bullet_Tag_Variant = 0;
            }
            // Reset on every hit so a previous DontSpawn_Decal target does not suppress this
            // decal.
            SpawnBullet = true;
            // Runs after classification, so a Subject with WoodSurface overrides whatever variant
            // was chosen and counts as wood.
            if (TargetGO.CompareTag("Subject") && TargetGO.TryGetComponent(out WoodSurface WoodSurfaceC))
            {
                Bullet_Tag_Variant = 5;
            }
            if (TargetGO.TryGetComponent(out DontSpawn_Decal DSD))
            {
                SpawnBullet = false;
            }
            if (TargetGO.CompareTag("SnowTree"))
            {
                TargetGO.GetComponent<Tree_Snow>().Act(hit1.point);
            }
            if (TargetGO.CompareTag("BrokenGlassShader") || (TargetGO.CompareTag("Sosulka_Damage") && TargetGO.GetComponent<BrokenGlassEffect>()))
            {
                TargetGO.GetComponent<BrokenGlassEffect>().GlassHit(hit1.point);
            }
            // Damage is applied before the decal is placed, using the TargetGO set by this cast.
            Attack_Damage();
            if (TargetGO.CompareTag("Subject") || TargetGO.CompareTag("Metall_Enemy") || TargetGO.CompareTag("Partner_Dron_Tag") || TargetGO.TryGetComponent(out SpawnDecal Jaa))
            {
                // The BulletsParent child is created once per target and found again on later
                // hits, so its decals gather under one node.
                if (!TargetGO.transform.Find("BulletsParent"))
                {
                    GameObject gameObject = new GameObject("BulletsParent");
                    gameObject.name = "BulletsParent";
                    gameObject.transform.parent = TargetGO.transform;
                    gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                    BulletParentMy = gameObject.transform;
                }
                else
                {
                    BulletParentMy = TargetGO.transform.Find("BulletsParent");
                }
            }
            // Exact inverse of the condition above, so every hit sets BulletParentMy.
            if (!TargetGO.CompareTag("Subject") && !TargetGO.CompareTag("Metall_Enemy") && !TargetGO.CompareTag("Partner_Dron_Tag")
                && !TargetGO.TryGetComponent(out SpawnDecal Hee))
            {
                BulletParentMy = Main_BP.transform;
            }
            // Water and body hits reuse a concrete slot with no bullet mesh and only a splash or
            // blood effect. Toggling it off and on restarts it. Bullet_ScaleRandom is not rolled
            // here, so the last rolled value is used.
            if (Bullet_Tag_Variant == 3)
            {
                Concrete_Bullet_List[Bullet_ID].GetComponent<BulletVariant>().AllOff();
                Concrete_Bullet_List[Bullet_ID].transform.position = BulletPosition_Cash;
                Concrete_Bullet_Timer[Bullet_ID] = Bullet_Life;
                Bullet_TransformCash = Concrete_Bullet_List[Bullet_ID];
                Concrete_Bullet_List[Bullet_ID].SetActive(false);
                Concrete_Bullet_List[Bullet_ID].SetActive(true);
                Concrete_Bullet_List[Bullet_ID].GetComponent<BulletVariant>().WaterSplash_Play();
            }
            if (Bullet_Tag_Variant == 4)
            {
                Concrete_Bullet_List[Bullet_ID].GetComponent<BulletVariant>().AllOff();
                Concrete_Bullet_List[Bullet_ID].transform.position = BulletPosition_Cash;
                Concrete_Bullet_Timer[Bullet_ID] = Bullet_Life;
                Bullet_TransformCash = Concrete_Bullet_List[Bullet_ID];
                Concrete_Bullet_List[Bullet_ID].SetActive(false);
                Concrete_Bullet_List[Bullet_ID].SetActive(true);
                Concrete_Bullet_List[Bullet_ID].GetComponent<BulletVariant>().Blood_Smoke_Play();
            }
            // Concrete and wood show the bullet mesh chosen by GunType, with a scale rolled
            // between 70% and 100% of BulletConcrete_Scale.
            if (Bullet_Tag_Variant == 0 || Bullet_Tag_Variant == 5)
            {
                Concrete_Bullet_List[Bullet_ID].GetComponent<BulletVariant>().AllOff();
                Concrete_Bullet_List[Bullet_ID].GetComponent<BulletVariant>().BulletsVar[GunType].SetActive(true);
                Concrete_Bullet_List[Bullet_ID].transform.position = BulletPosition_Cash;
                Concrete_Bullet_Timer[Bullet_ID] = Bullet_Life;
                Bullet_TransformCash = Concrete_Bullet_List[Bullet_ID];
                Bullet_ScaleRandom = UnityEngine.Random.Range(BulletConcrete_Scale * 0.7f, BulletConcrete_Scale);
            }
            if (Bullet_Tag_Variant == 1)
            {
                Metall_Bullet_List[Bullet_ID].GetComponent<BulletVariant>().AllOff();
                Metall_Bullet_List[Bullet_ID].GetComponent<BulletVariant>().BulletsVar[GunType].SetActive(true);
                Metall_Bullet_List[Bullet_ID].transform.position = BulletPosition_Cash;
                Metall_Bullet_Timer[Bullet_ID] = Bullet_Life;
                Bullet_TransformCash = Metall_Bullet_List[Bullet_ID];
                Bullet_ScaleRandom = UnityEngine.Random.Range(Bullet_Metall_Scale * 0.7f, Bullet_Metall_Scale);
            }
            // Snow slots are restarted by toggling, then play the tool splash when GunType is 1
            // and the normal splash otherwise.
            if (Bullet_Tag_Variant == 2)
            {
                Snow_Bullet_List[Bullet_ID].transform.position = BulletPosition_Cash;
                Snow_Bullet_Timer[Bullet_ID] = Bullet_Life;
                Bullet_TransformCash =Snow_Bullet_List[Bullet_ID];
                Bullet_ScaleRandom = UnityEngine.Random.Range(Bullet_Snow_Scale * 0.7f, Bullet_Snow_Scale);
                Snow_Bullet_List[Bullet_ID].SetActive(false);
                Snow_Bullet_List[Bullet_ID].SetActive(true);
                if (GunType != 1)
                {
                    Snow_Bullet_List[Bullet_ID].GetComponent<BulletVariant>().SnowSplash_Play();
                }
                if (GunType == 1)
                {
                    Snow_Bullet_List[Bullet_ID].GetComponent<BulletVariant>().SnowSplashTool_Play();
                }
            }
            if (GunType == 1)
            {
                // Integer Range(0, 2) picks one of the two vibration patterns evenly.
                RandomAttack = UnityEngine.Random.Range(0, 2);
                if (RandomAttack == 0)
                {
                    InventarController.Player_Controller.Vibro_Gamepad.Tool_Vibro_1();
                }
                if (RandomAttack == 1)
                {
                    InventarController.Player_Controller.Vibro_Gamepad.Tool_Vibro_2();
                }
            }
            // Uses the Bullet_Tag_Variant just set, so sparks and sound match this surface.
            Spawn_Particle(hit1.point,GunType);
            Bullet_Scale_Cash.x = Bullet_ScaleRandom;
            Bullet_Scale_Cash.y = Bullet_ScaleRandom;
            Bullet_Scale_Cash.z = Bullet_ScaleRandom;
            // Soft surfaces, no-decal subjects and DontSpawn_Decal targets are not finalized and
            // do not advance Bullet_ID, so the next hit reuses the same slot.
            if (Bullet_Tag_Variant != 6 && Bullet_Tag_Variant != 7 && SpawnBullet)
            {
                BulletTransform();
                Pool();
            }
        }
    }
    
    /// <summary>
    /// Plays the hit feedback at Pose: smoke and heat distortion every time, sparks except on soft,
    /// body and wood, camera shake by weapon, then a random clip from the surface's set on the next
    /// emitter. Bullet_Tag_Variant must already be set by the caller.
    /// </summary>
    public void Spawn_Particle(Vector3 Pose,int Gun_Type)
    {
        ToolSmoke.SetActive(true);
        ToolSmokeTR.position = Pose;
        ToolSmokePart.Play();
        HeatDist.SetActive(true);
        HeatDistTR.position = Pose;
        HeatDistPart.Play();
        if (Bullet_Tag_Variant != 6 && Bullet_Tag_Variant != 4 && Bullet_Tag_Variant != 5)
        {
            ToolSparks.SetActive(true);
            ToolSparksTR.position = Pose;
            ToolSparksPart.Play();
        }
        if (Gun_Type == 1)
        {
            InventarController.Player_Controller.MouseLook.CameraHit_Noise(2f);
        }
        if(Gun_Type == 0)
        {
            InventarController.Player_Controller.MouseLook.CameraHit_Noise(0.5f);
        }
        // Flips the emitter choice each call; starting from false the first call uses emitter 1,
        // then 0, 1 and so on.
        HitSound_ID = !HitSound_ID;
        HitSound_ID_int = 0;
        if (HitSound_ID)
        {
            HitSound_ID_int = 1;
        }
        if (Bullet_Tag_Variant == 0)
        {
            Hit_Sound_ID = UnityEngine.Random.Range(0, 3);
            HitSound_Source[HitSound_ID_int].clip = Concrete_Hit_Sound[Hit_Sound_ID];
        }
        if (Bullet_Tag_Variant == 1)
        {
            Hit_Sound_ID = UnityEngine.Random.Range(0, 3);
            HitSound_Source[HitSound_ID_int].clip = Metall_Hit_Sound[Hit_Sound_ID];
        }
        if (Bullet_Tag_Variant == 2)
        {
            Hit_Sound_ID = UnityEngine.Random.Range(0, 3);
            HitSound_Source[HitSound_ID_int].clip = Snow_Hit_Sound[Hit_Sound_ID];
        }
        if (Bullet_Tag_Variant == 3)
        {
            Hit_Sound_ID = UnityEngine.Random.Range(0, 3);
            HitSound_Source[HitSound_ID_int].clip = Water_Hit_Sound[Hit_Sound_ID];
        }
        // Soft surfaces share the body clips, and variant 7 shares the wood clips.
        if (Bullet_Tag_Variant == 4 || Bullet_Tag_Variant == 6)
        {
            Hit_Sound_ID = UnityEngine.Random.Range(0, 3);
            HitSound_Source[HitSound_ID_int].clip = Body_Hit_Sound[Hit_Sound_ID];
        }
        if (Bullet_Tag_Variant == 5 || Bullet_Tag_Variant == 7)
        {
            Hit_Sound_ID = UnityEngine.Random.Range(0, 3);
            HitSound_Source[HitSound_ID_int].clip = Wood_Hit_Sound[Hit_Sound_ID];
        }
        HitSound_Source[HitSound_ID_int].pitch = UnityEngine.Random.Range(0.8f, 1.1f);
        // Volume is restored to 1 because Spawn_SnowBall leaves 0.6 on whichever emitter it used.
        HitSound_Source[HitSound_ID_int].volume = 1f;
        // The condition is true whenever Gun_Type is not 1, or Gun_Type is 1 with variant 1 to 6;
        // Gun_Type 1 with variant 0 uses the layered branch below, and with variant 7 no sound is
        // played.
        if (Gun_Type == 1 && Bullet_Tag_Variant == 1 || (Gun_Type == 1 && Bullet_Tag_Variant == 2) ||
            (Gun_Type == 1 && Bullet_Tag_Variant == 3) || (Gun_Type == 1 && Bullet_Tag_Variant == 4) ||
            (Gun_Type == 1 && Bullet_Tag_Variant == 5) || (Gun_Type == 1 && Bullet_Tag_Variant == 6) || Gun_Type != 1 )
        {
            HitSound[HitSound_ID_int].transform.position = Pose;
            HitSound_Source[HitSound_ID_int].Play();
        }
        // Layers a concrete clip and a metal-tool clip with the same random index on both emitters
        // at once, overriding the clip chosen above.
        if (Gun_Type == 1 && Bullet_Tag_Variant == 0)
        {
            HitSound_Source[0].clip = Concrete_Hit_Sound[Hit_Sound_ID];
            HitSound_Source[1].clip = Metall_Tool_Hit_Sound[Hit_Sound_ID];
            HitSound[0].transform.position = Pose;
            HitSound[1].transform.position = Pose;
            HitSound_Source[0].Play();
            HitSound_Source[1].Play();
        }
        // Triggers the player's high-sound handling at this point only while it is not already
        // flagged.
        if (!InventarController.Player_Controller.High_Sound)
        {
            InventarController.Player_Controller.High_Sound_Activate(Pose);
        }
    }
    /// <summary>
    /// Plays a quieter snow hit at Pose on the next alternating emitter, sharing the toggle with
    /// Spawn_Particle. It leaves volume at 0.6 on that emitter.
    /// </summary>
    public void Spawn_SnowBall(Vector3 Pose)
    {
        HitSound_ID = !HitSound_ID;
        HitSound_ID_int = 0;
        if (HitSound_ID)
        {
            HitSound_ID_int = 1;
        }
        Hit_Sound_ID = UnityEngine.Random.Range(0, 3);
        HitSound_Source[HitSound_ID_int].volume = 0.6f;
        HitSound_Source[HitSound_ID_int].clip = Snow_Hit_Sound[Hit_Sound_ID];
        HitSound[HitSound_ID_int].transform.position = Pose;
        HitSound_Source[HitSound_ID_int].Play();
    }
    /// <summary>
    /// Plays only the heat distortion effect, moved to PoseHeat.
    /// </summary>
    public void Spawn_HeatDist(Vector3 PoseHeat)
    {
        HeatDist.SetActive(true);
        HeatDistTR.position = PoseHeat;
        HeatDistPart.Play();
    }
    /// <summary>
    /// Ages each active decal in all three pools alike. In the second half of its life (timer at or
    /// below Bullet_Life / 2, so 7.5 s of 15) its z scale, the depth along the surface normal,
    /// shrinks by 0.02 per second. When the timer reaches 0.01 or less the slot is hidden. A z of
    /// 0.2 loses 0.15 over those 7.5 s, ending at 0.05.
    /// </summary>
    void Update()
    {
        for(var BulletMass = 0;BulletMass<Bullet_Number;BulletMass++)
        {
            if (Concrete_Bullet_List[BulletMass].activeSelf)
            {
                if (Concrete_Bullet_Timer[BulletMass] >= 0f)
                {
                    if (Concrete_Bullet_Timer[BulletMass] <= Bullet_Life * 0.5f)
                    {
                        Bullet_Scale_CashDinamic = Concrete_Bullet_List[BulletMass].transform.localScale;
                        if (Bullet_Scale_CashDinamic.x >= 0f)
                        {
                            
                            Bullet_Scale_CashDinamic.z -= Time.deltaTime * 0.02f;
                        }
                        Concrete_Bullet_List[BulletMass].transform.localScale = Bullet_Scale_CashDinamic;
                    }
                    // Counting stops once the timer is below zero; the slot is hidden by the check
                    // below and its timer is reset only when a hit reuses it.
                    Concrete_Bullet_Timer[BulletMass] -= Time.deltaTime;
                }
                if (Concrete_Bullet_Timer[BulletMass] <= 0.01f)
                {
                    Concrete_Bullet_List[BulletMass].SetActive(false);
                }
            }
        }
        for (var BulletMass = 0; BulletMass < Bullet_Number; BulletMass++)
        {
            if (Metall_Bullet_List[BulletMass].activeSelf)
            {
                if (Metall_Bullet_Timer[BulletMass] >= 0f)
                {
                    if (Metall_Bullet_Timer[BulletMass] <= Bullet_Life * 0.5f)
                    {
                        Bullet_Scale_CashDinamic2 = Metall_Bullet_List[BulletMass].transform.localScale;
                        if (Bullet_Scale_CashDinamic2.x >= 0f)
                        {
                            
                            Bullet_Scale_CashDinamic2.z -= Time.deltaTime * 0.02f;
                        }
                        Metall_Bullet_List[BulletMass].transform.localScale = Bullet_Scale_CashDinamic2;
                    }
                    Metall_Bullet_Timer[BulletMass] -= Time.deltaTime;
                }
                if (Metall_Bullet_Timer[BulletMass] <= 0.01f)
                {
                    Metall_Bullet_List[BulletMass].SetActive(false);
                }
            }
        }
        for (var BulletMass = 0; BulletMass < Bullet_Number; BulletMass++)
        {
            if (Snow_Bullet_List[BulletMass].activeSelf)
            {
                if (Snow_Bullet_Timer[BulletMass] >= 0f)
                {
                    if (Snow_Bullet_Timer[BulletMass] <= Bullet_Life * 0.5f)
                    {
                        Bullet_Scale_CashDinamic3 = Snow_Bullet_List[BulletMass].transform.localScale;
                        if (Bullet_Scale_CashDinamic3.x >= 0f)
                        {
                            
                            Bullet_Scale_CashDinamic3.z -= Time.deltaTime * 0.02f;
                        }
                        Snow_Bullet_List[BulletMass].transform.localScale = Bullet_Scale_CashDinamic3;
                    }
                    Snow_Bullet_Timer[BulletMass] -= Time.deltaTime;
                }
                if (Snow_Bullet_Timer[BulletMass] <= 0.01f)
                {
                    Snow_Bullet_List[BulletMass].SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Run from the component's inspector context menu; stores the current shoot mask in the
    /// reserve field.
    /// </summary>
    [ContextMenu("_ShootMask_Reserve")]
    private void ShootMask_Reserve()
    {
        ShootMask1_Reserve = ShootMask1;
    }
    /// <summary>
    /// Cached wait objects reused by every shot instead of being allocated per coroutine.
    /// </summary>
    private readonly WaitForSeconds wfs_002 = new WaitForSeconds(0.02f);
    private readonly WaitForSeconds wfs_0 = new WaitForSeconds(0f);
    /// <summary>
    /// Read in Start to size every pool; see the note there about changing it later.
    /// </summary>
    public int Bullet_Number = 10;
    /// <summary>
    /// Decal lifetime in seconds, also the start value of each slot timer.
    /// </summary>
    public float Bullet_Life = 15f;
    /// <summary>
    /// Kept between hits, so water and body decals, which do not roll it, use the last rolled
    /// value.
    /// </summary>
    private float Bullet_ScaleRandom = 1f;
    public bool SpawnBullet = true;
    [Header(" Concrete ________________________________________________________")]
    public float BulletConcrete_Scale = 0.2f;
    /// <summary>
    /// Maximum reach of both sphere casts.
    /// </summary>
    public float ShootDist1 = 5f;
    /// <summary>
    /// Overwritten by Shoot_1_Func for RayID 0 or 1 before any cast.
    /// </summary>
    private float radiusCast = 0.01f;
    [Header("  Metall ________________________________________________________")]
    public float Bullet_Metall_Scale = 0.2f;
    [Header("  Snow ________________________________________________________")]
    public float Bullet_Snow_Scale = 0.2f;
    /// <summary>
    /// Public and left at the last computed value, which is what enemies and props receive.
    /// </summary>
    public float DamagePower = 1f;
    public float DamageAnim_TimeSpeed = 1f;
}
