/*
 * Controls a shooting NPC: head aiming, line-of-sight detection, reactions to a drone and to
 * breaking bottles, phased animation changes, and a handoff to a separate running chaser. Update
 * is the hub. After Dist_Up_Timer runs out, and then every 0.1 s, it calls CheckDist, which
 * measures the player distance, raycasts for sight and may start a near attack or the run. Every
 * frame it turns Head_Mark toward the player, drone or bottle, and LateUpdate writes that angle
 * onto the head bone after animation. A randomly timed roll decides whether to shoot, and
 * ShootScript fires each frame while CanShoot_Global2, CanShoot and Shoot all hold.
 */
using System.Collections;
using UnityEngine;

public class NPC_Anim_Programm : MonoBehaviour
{
    public Shoot_Script ShootScript;
    public Buratino_Controller BuratinoController;
    public SceneLoaded Scene_Loaded;
    public PlayerController Player_Controller;
    public Transform PlayerTr;
    public Transform Player_CameraTr;
    public Animator NPC_Anim;
    public Transform NPC_TR;

    /// <summary>
    /// Cached waits are reused by the coroutines so that no new object is built on each yield.
    /// </summary>
    private readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);
    private readonly WaitForSeconds wfs_2 = new WaitForSeconds(2f);
    private readonly WaitForSeconds wfs_3 = new WaitForSeconds(3f);
    private readonly WaitForSeconds wfs_4 = new WaitForSeconds(4f);
    private readonly WaitForSeconds wfs_04 = new WaitForSeconds(0.4f);

    public float Dist_Up_Timer = 0.5f;
    /// <summary>
    /// Last player distance, refreshed only inside CheckDist.
    /// </summary>
    float Dist = 8f;
    public float NearAttack_Dist = 3f;
    public float Run_Dist = 15f;

    public bool Run;

    [Header("Вариант сценария __________________________")]
    public int Var;
    public int Scenary;


    [Header("Bones __________________________")]
    public Transform Head_Bone;
    public Vector3 Head_Offset;
    public Transform Head_Mark;
    Vector3 Head_Vec_Cash;

    [Header("Стрельба __________________________")]
    public bool Can_Shoot_Damage = true;
    public bool CanShoot_Global;
    public bool CanShoot_Global2 = true;
    public bool CanShoot;
    public bool Shoot;
    public int ShootRand;
    public float Rotat;
    public float Rotat2;
    public float Shoot_Timer = 0.2f;
    /// <summary>
    /// Seconds until the next random shooting roll; starting at 3 means the first roll happens
    /// after about 3 s.
    /// </summary>
    float Shoot_Timer_ID = 3;
    public int TargetAlwaise = 1;
    public float damage_Set = 1f;
    public ParticleSystem Shoot_Particle;
    public bool BusyAnim;

    [Header("Фазы анимаций __________________________")]
    public int Phasa = 1;
    public bool CanRun;
    /// <summary>
    /// Update starts the run only once this reaches zero or below while Phasa equals Phasa_To_Run.
    /// </summary>
    float Timer_To_Run = 17f;
    public int Phasa_To_Run = 4;
    public GameObject[] Colliders;

    [Header("Видимость цели __________________________")]
    bool Smart_Look_Can;
    public bool Smart_Look;
    public bool Smart_Look_State;
    public bool Smart_Look_State_Cash;
    public Transform Smart_Look_TR;
    RaycastHit hit_Smart_Look;
    public float Smart_Look_Dist = 30;
    public LayerMask Smart_Look_Mask;
    float Look_Time;
    /// <summary>
    /// Seconds of lost sight allowed before Look_Off; Look_On rerolls it between 4 and 6.
    /// </summary>
    public float Lost_Time = 5;
    float Shoot_Animation;

    [Header("Dron __________________________")]
    public bool Dron_Target;
    public bool Look_Dron;
    public bool Look_Bottle;
    public bool Look_Dron_Pause;
    public Transform Dron_TR;
    /// <summary>
    /// Drone position from the previous Dron_Analize call, used to notice movement between checks.
    /// </summary>
    public Vector3 Dron_TR_Cash;
    float DronDist_Fact;
    public float DronDist = 8;
    public float Look_Dron_Timer_Ref = 4;
    /// <summary>
    /// One counter shared by drone and bottle looks; it grows while either look is active.
    /// </summary>
    float Look_Dron_Pause_Timer;
    public Transform BottleTransform;
    public GameObject Dron_Phonar;
    public bool Dron_Phonar_Cash;

    public AudioSource LookDron;



    private void Start()
    {
        // An empty marker is created as a sibling of the head bone with the same pose. Update
        // slerps this marker toward targets, and its local x angle drives the bone in LateUpdate.
        GameObject Head_mark = new GameObject();
        Head_mark.name = "headMark";
        Head_mark.transform.parent = Head_Bone.parent;
        Head_mark.transform.position = Head_Bone.position;
        Head_mark.transform.eulerAngles = Head_Bone.eulerAngles;
        Head_Mark = Head_mark.transform;
    }
    private void OnEnable()
    {

        // Scenary 0 allows random shooting after 2 s and sets Var to -1 four seconds later;
        // Scenary 1 waits 3 s instead and then enables smart-look raycasts. Each enable starts a
        // fresh coroutine.
        if (Scenary == 0)
        {
            StartCoroutine(ShootOn_Func());
        }

        if (Scenary == 1)
        {
            StartCoroutine(ShootOn_Func2());
        }
        if (Player_Controller == null)
        {
            Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
        }


    }

    void Raycast_Look()
    {
        if (Player_Controller != null)
        {
            if (Player_CameraTr == null)
            {
                Player_CameraTr = Player_Controller.PlayerCamera_TR;
            }


        }

        if (Player_CameraTr != null)
        {
            // Smart_Look_TR is pointed at the camera and the ray follows its forward axis, so
            // sight counts only when the first masked hit is named PlayerPrefab; anything closer
            // blocks it.
            Smart_Look_TR.LookAt(Player_CameraTr, Vector3.forward);
        }

        if (Physics.Raycast(Smart_Look_TR.transform.position, Smart_Look_TR.transform.TransformDirection(Vector3.forward), out hit_Smart_Look, Smart_Look_Dist, Smart_Look_Mask))
        {

            if (hit_Smart_Look.collider.name == "PlayerPrefab")
            {
                Smart_Look_State_Cash = true;
            }
            else
            {
                Smart_Look_State_Cash = false;
            }

        }
        else
        {
            Smart_Look_State_Cash = false;
        }
    }

    void Look_On()
    {
        // Random.Range with float bounds can return any value from 4 to 6 inclusive.
        Lost_Time = Random.Range(4f, 6f);
        Smart_Look_State = true;
        StartCoroutine(Shoot_Look_First());
    }
    void Look_Off()
    {
        Smart_Look_State = false;
        Look_Time = 0;
    }
    IEnumerator Shoot_Look_First()
    {
        // Firing starts 0.4 s after sight is confirmed.
        yield return wfs_04;
        Shoot = true;
        yield return wfs_2;
    }

    IEnumerator ShootOn_Func()
    {

        yield return wfs_2;
        CanShoot_Global = true;

        yield return wfs_4;
        Var = -1;

    }
    IEnumerator ShootOn_Func2()
    {

        yield return wfs_2;
        CanShoot_Global = true;

        yield return wfs_3;
        Var = -1;
        Smart_Look_Can = true;
    }

    public void CheckDist()
    {
        if (Smart_Look)
        {
            if (Smart_Look_Can)
            {
                Raycast_Look();
            }
            if (Smart_Look_State)
            {
                // While sight is held and the look state is on, every check sets Shoot again.
                if (Smart_Look_State_Cash)
                {
                    Shoot = true;
                }
            }
        }
        Dist = Vector3.Distance(NPC_TR.position, PlayerTr.position);

        // With NearAttack_Dist 3, a distance of 2.5 sets NearAttack unless the NPC is busy or in
        // the run phase. At 3.5 the bool is cleared and CanShoot is restored, except while
        // running.
        if (Dist <= NearAttack_Dist)
        {
            if (!BusyAnim)
            {
                if (Phasa != Phasa_To_Run)
                {
                    NPC_Anim.SetBool("NearAttack", true);
                }
            }



        }
        else
        {
            if (!Run)
            {
                NPC_Anim.SetBool("NearAttack", false);
                CanShoot = true;
            }


        }

        if (Dist >= Run_Dist)
        {
            // Distance-based running also needs CanRun, which the phase coroutines grant only for
            // the run phase.
            if (CanRun && Phasa == Phasa_To_Run && !Run)
            {
                Start_Run();
            }
        }

        if (Dron_Target)
        {
            Dron_Analize();
        }
    }

    void Dron_Analize()
    {
        if (Dron_Target)
        {
            if (Player_Controller != null)
            {
                // The drone transform and its lamp are taken once from the player's inventory and
                // then cached.
                if (Dron_TR == null)
                {
                    if (Player_Controller.InventarController.DronGO != null)
                    {
                        Dron_TR = Player_Controller.InventarController.DronGO.transform;
                        if (Dron_Phonar == null)
                        {
                            Dron_Phonar = Dron_TR.gameObject.GetComponent<DronController>().Phonar;
                        }
                    }
                }






            }
            if (Dron_TR != null)
            {
                DronDist_Fact = Vector3.Distance(NPC_TR.position, Dron_TR.position);

                if (DronDist_Fact <= DronDist)
                {
                    // The drone is noticed only inside DronDist while the player is unseen, no
                    // pause is active and the NPC is not shooting. It also needs the lamp toggled,
                    // or a move of at least 0.1 on some axis since the last check. For example, a
                    // 0.05 shift in x alone is ignored, but 0.15 is noticed.
                    if (!Smart_Look_State_Cash && !Look_Dron_Pause && !Shoot && (Dron_Phonar.activeSelf != Dron_Phonar_Cash || Dron_TR_Cash.x >= Dron_TR.position.x + 0.1f || Dron_TR_Cash.x <= Dron_TR.position.x - 0.1f || Dron_TR_Cash.y >= Dron_TR.position.y + 0.1f || Dron_TR_Cash.y <= Dron_TR.position.y - 0.1f || Dron_TR_Cash.z >= Dron_TR.position.z + 0.1f || Dron_TR_Cash.z <= Dron_TR.position.z - 0.1f))
                    {
                        if (!Look_Dron)
                        {
                            SetTimer_Look();
                            Look_Dron = true;
                            LookDron.pitch = Random.Range(0.9f, 1.1f);
                            LookDron.Play();

                        }
                    }
                }
                else
                {
                    // Moving out of range ends the drone look at once.
                    Look_Dron = false;
                }

                // The caches update on every check, in range or not, so movement is always
                // measured against the previous check 0.1 s earlier.
                Dron_Phonar_Cash = Dron_Phonar.activeSelf;
                Dron_TR_Cash = Dron_TR.position;
            }
        }
    }

    void Shoot_Random_Func()
    {
        // The integer overload excludes the upper bound, giving 0 or 1. While Var is 0 the result
        // is forced to 1, so early rolls always try to shoot.
        ShootRand = Random.Range(0, 2);
        if (Var == 0)
        {
            ShootRand = 1;
        }


        if (ShootRand == 1)
        {
            if (CanShoot)
            {
                if (!BusyAnim)
                {
                    // With smart look on, a roll fires only if the player is currently acquired,
                    // and acquiring also drops any drone or bottle look. A failed condition leaves
                    // Shoot unchanged; only a roll of 0 clears it.
                    if (!Smart_Look)
                    {
                        Shoot = true;
                    }
                    else
                    {
                        if (Smart_Look_State)
                        {
                            Look_Bottle = false;
                            Look_Dron = false;
                            Shoot = true;

                        }
                    }


                }

            }

        }
        else
        {
            Shoot = false;
        }
    }

    void Shoot_Func()
    {


    }


    private void LateUpdate()
    {
        // This runs after the animator, so the written angle replaces the animated one each frame.
        // Example: an animated z of 30, Rotat 10 and Head_Offset.y 5 give 15. localEulerAngles
        // reads -10 as 350, and subtracting 350 is the same as adding 10 modulo 360.
        Head_Vec_Cash = Head_Bone.localEulerAngles;
        Head_Vec_Cash.z -= Rotat + Head_Offset.y;


        if (Smart_Look == false)
        {

            Head_Bone.localEulerAngles = Head_Vec_Cash;
        }
        else
        {
            if (Smart_Look_Can)
            {
                Head_Bone.localEulerAngles = Head_Vec_Cash;
            }
        }
    }

    IEnumerator Look_Dron_Pause_Timer_Corut()
    {
        yield return new WaitForSeconds(5);
        Look_Dron_Pause_Timer = 0;
        Look_Dron_Pause = false;
    }

    void Update()
    {
        if (Dron_Target)
        {
            if (Look_Dron)
            {
                // A drone look ends after Look_Dron_Timer_Ref seconds, which SetTimer_Look sets to
                // 10, 7 or 5, and then sets a 5 s pause that blocks noticing the drone again. A
                // bottle look ends the same way but without the pause flag, and both reset the
                // counter 5 s later.
                Look_Dron_Pause_Timer += Time.deltaTime;
                if (Look_Dron_Pause_Timer >= Look_Dron_Timer_Ref)
                {
                    Look_Dron_Pause = true;
                    StartCoroutine(Look_Dron_Pause_Timer_Corut());
                    Look_Dron = false;
                }
            }

            if (Look_Bottle)
            {
                Look_Dron_Pause_Timer += Time.deltaTime;
                if (Look_Dron_Pause_Timer >= Look_Dron_Timer_Ref)
                {
                    StartCoroutine(Look_Dron_Pause_Timer_Corut());
                    Look_Bottle = false;
                }
            }
        }


        if (Smart_Look)
        {
            if (!Smart_Look_State_Cash)
            {
                if (Smart_Look_State == true)
                {
                    // Lost sight counts down only while the look state is on, and Look_Off runs
                    // when the countdown reaches zero.
                    Lost_Time -= Time.deltaTime;
                    if (Lost_Time <= 0)
                    {
                        Look_Off();
                    }
                }
            }

            if (!Smart_Look_State)
            {
                // A lerp factor of Time.deltaTime*5 closes about 8% of the gap per frame at 60
                // fps. If a drone or bottle look runs with the state off, both lerps run in the
                // same frame and the later one pulls toward 1.
                Shoot_Animation = Mathf.Lerp(Shoot_Animation, 0, Time.deltaTime * 5);
            }
            if (Smart_Look_State || Look_Dron || Look_Bottle)
            {
                Shoot_Animation = Mathf.Lerp(Shoot_Animation, 1, Time.deltaTime * 5);
            }

            NPC_Anim.SetFloat("Loop_1_Shoot", Shoot_Animation);

            if (!Smart_Look_State)
            {
                if (Smart_Look_State_Cash)
                {
                    // Sight time adds up across frames and is cleared only by Look_Off, so broken
                    // sightings still reach 0.6 s and call Look_On.
                    Look_Time += Time.deltaTime;


                    if (Look_Time >= 0.6f)
                    {
                        Look_On();
                    }
                }




            }

        }



        // The first check happens after Dist_Up_Timer (0.5 s by default), and checks then repeat
        // every 0.1 s.
        Dist_Up_Timer -= Time.deltaTime;

        if (Dist_Up_Timer <= 0)
        {
            if (PlayerTr == null)
            {
                if (Scene_Loaded != null)
                {
                    if (Scene_Loaded.Player_TR != null)
                    {
                        PlayerTr = Scene_Loaded.Player_TR;
                    }


                }
            }

            if (PlayerTr != null)
            {
                CheckDist();
            }

            Dist_Up_Timer = 0.1f;

        }
        if (PlayerTr != null)
        {
            // The marker keeps its rotation unless a target applies: the player when no look is
            // active, the drone when Dron_TR exists, and the bottle last so that it wins over the
            // drone.
            Quaternion Qu = Head_Mark.rotation;
            if (!Look_Dron)
            {
                if (!Look_Bottle)
                {
                    Qu = Quaternion.LookRotation(PlayerTr.position - Head_Mark.position);
                }
            }

            if (Look_Dron)
            {
                if (Dron_TR != null)
                {
                    if (Look_Dron)
                    {
                        if (Dron_TR != null)
                        {
                            Qu = Quaternion.LookRotation(Dron_TR.position - Head_Mark.position);
                        }

                    }
                }
            }

            if (Look_Bottle)
            {
                Qu = Quaternion.LookRotation(BottleTransform.position - Head_Mark.position);
            }


            Head_Mark.rotation = Quaternion.Slerp(Head_Mark.rotation, Qu, 5 * Time.deltaTime);

            // Rotat carries the marker's pitch to LateUpdate, which applies it to the bone.
            Rotat = Head_Mark.localEulerAngles.x;

            Rotat2 = Head_Bone.localEulerAngles.z;


        }

        Shoot_Timer_ID -= Time.deltaTime;
        if (Shoot_Timer_ID <= 0)
        {

            if (CanShoot_Global)
            {
                Shoot_Random_Func();
            }





            // After each roll the next one comes 0.3 to 1 s later, whether or not CanShoot_Global
            // allowed the roll.
            Shoot_Timer_ID = Random.Range(0.3f, 1f);
        }
        if (CanShoot_Global2)
        {
            if (CanShoot)
            {
                if (Shoot)
                {
                    // The NPC fires every frame while all the gates hold, but not while running
                    // and not once the player is dead. The controller is fetched lazily if
                    // OnEnable found none.
                    if (!Run)
                    {
                        if (ShootScript.BuratinoController == null)
                        {
                            ShootScript.BuratinoController = BuratinoController;
                        }
                        if (Player_Controller == null)
                        {
                            if (Scene_Loaded != null)
                            {
                                Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
                            }
                        }

                        if (Player_Controller != null)
                        {
                            if (!Player_Controller.DamageController.Dead)
                            {
                                ShootScript.Shoot_Func(true, PlayerTr, TargetAlwaise, Can_Shoot_Damage, damage_Set);
                            }
                        }
                    }
                }

            }
        }

        if (Phasa == Phasa_To_Run)
        {
            if (!Run)
            {
                // The time-based run also needs the animated body to be active, since Start_Run
                // hides it.
                if (Timer_To_Run <= 0)
                {
                    if (NPC_Anim.gameObject.activeSelf)
                    {
                        Start_Run();
                    }
                }
            }
        }
    }

    public void To_Phasa_2()
    {
        StartCoroutine(To_Phasa_2_Corut());
    }

    IEnumerator To_Phasa_2_Corut()
    {
        // Colliders must have at least three entries across the three phases; the null check
        // covers an empty slot but not a shorter array.
        if (Colliders[0] != null)
        {
            Colliders[0].SetActive(true);
        }

        // Phase 2 alone closes the firing gate, for 5.5 s in total: 3 s busy with the animation
        // and then 2.5 s more before CanShoot_Func rearms shooting.
        CanShoot_Global2 = false;
        BusyAnim = true;
        Shoot = false;
        NPC_Anim.SetBool("Phasa_2", true);
        yield return new WaitForSeconds(3f);
        BusyAnim = false;
        Phasa = 2;

        Look_Dron_Pause_Timer = 0;
        yield return new WaitForSeconds(2.5f);
        CanShoot_Func();
        CanShoot_Global2 = true;
        Look_Dron_Pause_Timer = 0;

    }

    public void To_Phasa_3()
    {
        StartCoroutine(To_Phasa_3_Corut());
    }

    IEnumerator To_Phasa_3_Corut()
    {
        if (Colliders[1] != null)
        {
            Colliders[1].SetActive(true);
        }

        BusyAnim = true;
        Shoot = false;
        NPC_Anim.SetBool("Phasa_3", true);
        yield return new WaitForSeconds(3f);
        BusyAnim = false;
        Phasa = 3;

        CanShoot_Func();

        // Phases 3 and 4 leave CanShoot_Global2 alone and grant CanRun 2 s after rearming, but
        // only when the new phase equals Phasa_To_Run (4 by default).
        if (Phasa == Phasa_To_Run)
        {
            yield return new WaitForSeconds(2f);
            CanRun = true;
        }
    }

    public void To_Phasa_4()
    {
        StartCoroutine(To_Phasa_4_Corut());
    }

    IEnumerator To_Phasa_4_Corut()
    {
        if (Colliders[2] != null)
        {
            Colliders[2].SetActive(true);
        }

        BusyAnim = true;
        Shoot = false;
        NPC_Anim.SetBool("Phasa_4", true);
        yield return new WaitForSeconds(3f);
        BusyAnim = false;
        Phasa = 4;
        CanShoot_Func();

        if (Phasa == Phasa_To_Run)
        {
            yield return new WaitForSeconds(2f);
            CanRun = true;
        }
    }

    public void CanShoot_Func()
    {
        CanShoot = true;
        Shoot = true;

        // Mixing an int and a float selects the float overload, so the next roll comes 1 to 2 s
        // later.
        Shoot_Timer_ID = Random.Range(1, 2f);
    }

    public void Start_Run()
    {
        // DifID 0, 1 and 2 set chaser speeds of 3.6, 3.8 and 4.2; any other value leaves the
        // chaser's speed unchanged.
        if (Scene_Loaded.Menu_Script.DifID == 0)
        {
            Scene_Loaded.CutSceneController.Elements_Act[21].GetComponent<Buratino_Controller>().RunSpeed = 3.6f;
        }
        if (Scene_Loaded.Menu_Script.DifID == 1)
        {
            Scene_Loaded.CutSceneController.Elements_Act[21].GetComponent<Buratino_Controller>().RunSpeed = 3.8f;
        }
        if (Scene_Loaded.Menu_Script.DifID == 2)
        {
            Scene_Loaded.CutSceneController.Elements_Act[21].GetComponent<Buratino_Controller>().RunSpeed = 4.2f;
        }
        Run = true;
        Phasa = Phasa_To_Run;
        // Element 21 of Elements_Act is the running chaser. The animated body is hidden, and the
        // chaser is shown, set to hunt the player's current position, and allowed to shoot for 17
        // damage.
        NPC_Anim.gameObject.SetActive(false);

        Scene_Loaded.CutSceneController.Elements_Act[21].SetActive(true);

        Scene_Loaded.CutSceneController.Elements_Act[21].GetComponent<Buratino_Controller>().SpeedForAnimStable();

        Scene_Loaded.CutSceneController.Elements_Act[21].GetComponent<Buratino_Controller>().Fast_Chase(PlayerTr.position);


        Scene_Loaded.CutSceneController.Elements_Act[21].GetComponent<Buratino_Controller>().CanLost = false;
        Scene_Loaded.CutSceneController.Elements_Act[21].GetComponent<Buratino_Controller>().CanShoot = true;
        Scene_Loaded.CutSceneController.Elements_Act[21].GetComponent<Buratino_Controller>().Damage_FromNPC = 17;

        StartCoroutine(Start_Run_Corut());
    }
    IEnumerator Start_Run_Corut()
    {
        yield return new WaitForSeconds(3f);

        // Deactivating this object 3 s later stops its Update and any coroutines still running on
        // it.
        gameObject.SetActive(false);
    }

    public void SetTimer_Look()
    {
        // Harder difficulty gives shorter drone and bottle looks (10, 7 or 5 s); other DifID
        // values keep the previous value, 4 by default.
        if (Scene_Loaded.Menu_Script.DifID == 0)
        {
            Look_Dron_Timer_Ref = 10;
        }
        if (Scene_Loaded.Menu_Script.DifID == 1)
        {
            Look_Dron_Timer_Ref = 7;
        }
        if (Scene_Loaded.Menu_Script.DifID == 2)
        {
            Look_Dron_Timer_Ref = 5;
        }
    }

    public void BottleCrushDetect(Transform BottlePose)
    {
        // A bottle look starts without the range, pause or sight checks that apply to the drone.
        SetTimer_Look();

        BottleTransform = BottlePose;
        Look_Bottle = true;
        LookDron.pitch = Random.Range(0.9f, 1.1f);
        LookDron.Play();
    }
}
