/*
 * Tracks the player's health (InventarController.Heal) as damage arrives from NPCs, falls,
 * radiation, explosions, frost, fire and mushrooms, and adds health back near a fire. Most damage
 * methods subtract from Heal, scaled by the difficulty index CutSceneController.DifID. When Heal
 * drops low they call Dead_From_Fall, or Damage_InCar when the player is in a car. Dead_From_Fall
 * sets Dead, locks player control, detaches the camera as a falling physics body and starts the
 * BlackScreen, RestartWindow and ParametersNUll coroutines. Restart_after_Dead later puts the
 * camera back from the pose cached at death and respawns the player at RestartPose.
 */
using System.Collections;
using UnityEngine;

public class Damage_Controller : MonoBehaviour
{
    /// <summary>
    /// Respawn point: Restart_PoseSet copies its position and yaw to the player and makes its first
    /// child the camera target, so it needs at least one child.
    /// </summary>
    public Transform RestartPose;
    public Transform CameraNoiseInCar_GO;
    /// <summary>
    /// Set by Dead_From_Fall and Damage_InCar and cleared by Restart_after_Dead; while it is true,
    /// Dead_From_Fall and Indikator_ColorSet do nothing, so the death sequence cannot start twice.
    /// </summary>
    public bool Dead;
    /// <summary>
    /// True for 0.2 s after a fall-damage hit (DamageTimer); Indikator_ColorSet ignores calls
    /// during that window, so one landing is not counted repeatedly.
    /// </summary>
    public bool Damage;
    public bool God_Mode;
    public Inventar_Controller InventarController;
    public PlayerController Player_Controller;
    /// <summary>
    /// Dead_From_Fall fills these: the rigidbody added to the camera, and the camera's original
    /// parent, local position and local rotation, which Restart_after_Dead restores.
    /// CameraNoiseInCar also writes random offsets into CameraRotCash.
    /// </summary>
    private Rigidbody CameraRigid;
    private Transform CameraParent;
    private Vector3 CameraPoseCash;
    private Vector3 CameraRotCash;
    /// <summary>
    /// 0 or 1; chooses which side the camera's centre of mass shifts to, so the dead camera tips
    /// left or right.
    /// </summary>
    private int RandomNaklon;
    /// <summary>
    /// Half of each value is subtracted when Contact_Power reaches the matching threshold.
    /// </summary>
    public float Fall_Damage_1;
    public float Fall_Damage_2;
    /// <summary>
    /// Overwritten by FrostDamage for DifID 0, 1 and 2; any other index keeps the previous value.
    /// </summary>
    public float FrostFromDifficult = 1f;
    [Header("   ____________________________________________________________")]
    public float Damage_1_Predel = 0.7f;
    public float Damage_2_Predel = 0.8f;
    public float Dead_2_Predel = 0.9f;
    [Header("   ____________________________________________________________")]
    public float FlyTime;
    public float power_Contact;
    public float Contact_Power;
    public SpriteRenderer Indikator;
    public Color IndikatorColorNull;
    public bool WaterDead;
    private int Partner_Alert_ID;
    public bool PauseDeadPhrase;
    public MSVehicleControllerFree Car_Component_2;
    [Header("  Damage_For_Enemy ____________________________________________________________")]
    public float Damage_Tool = 0.5f;
    public float Damage_Tool_Up1 = 1f;
    [Header("   ___________________________________________________________")]
    public bool MetkaCascade_Save;
    public bool MetkaFrozenCity_Save;
    [Header("______________")]
    public float Damage_Gun = 3f;
    public float Damage_Gun_Up1 = 5f;
    [Header("______________")]
    public float Damage_Uzi = 1f;
    /// <summary>
    /// Cached waits, reused by every coroutine run instead of being allocated each time.
    /// </summary>
    private readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
    private readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
    private readonly WaitForSeconds wfs_005 = new WaitForSeconds(0.05f);
    public float DifficultDamage = 1f;
    private void Start()
    {
    }
    /// <summary>
    /// Sound always plays, and the car effects play whenever the player is in a car, even when
    /// God_Mode, CanDamage or SmallGodMode blocks the health loss.
    /// </summary>
    public void Damage_From_NPC(float Damage_FromNPC)
    {
        if (God_Mode == false && Player_Controller.CanDamage == true && Player_Controller.SmallGodMode == false)
        {
            // The loss applies only while Heal is at least 0.1. The multiplier is 0.8 on DifID 0,
            // 1.1 on DifID 2 and 1 otherwise. For example, 10 damage on DifID 2 removes 11.
            if (InventarController.Heal >= 0.1f)
            {
                DifficultDamage = 1f;
                if (Player_Controller.CutSceneController.DifID == 0)
                {
                    DifficultDamage = 0.8f;
                }
                if (Player_Controller.CutSceneController.DifID == 2)
                {
                    DifficultDamage = 1.1f;
                }
                InventarController.Heal -= Damage_FromNPC * DifficultDamage;
                InventarController.UpdateHealText(1);
            }
            // Heal at or below 0.12 counts as a death and is clamped to 0. On foot this uses the
            // full Dead_From_Fall sequence; in a car it uses the short car death.
            if (InventarController.Heal <= 0.12f)
            {
                if (Player_Controller.InCar == false)
                {
                    Dead_From_Fall(2f, 0.5f);
                }

                if (Player_Controller.InCar == true)
                {
                    Damage_InCar_Fast();
                }
                InventarController.Heal = 0f;
            }
        }

        // The camera parent's Animator is looked up on every hit, and CameraNoiseInCar_GO is
        // overwritten with that parent each time.
        if (Player_Controller.InCar == true)
        {
            Player_Controller.GlassDamage_Func(0, 0);
            CameraNoiseInCar_GO = Player_Controller.PlayerCamera_TR.parent;
            CameraNoiseInCar_GO.gameObject.GetComponent<Animator>().SetTrigger("CarDamage_Simple");
        }

        Player_Controller.Player_SoundController.Body_Hit();
        Player_Controller.Player_SoundController.Damage_Scream_Play(11);
    }
    /// <summary>
    /// Both the hole and the water kill at once with fade speed 3. The first argument is
    /// timeToBlack, so the fade starts at once for a hole and after 0.5 s for water.
    /// </summary>
    public void Damage_From_Hole()
    {
        Dead_From_Fall(0, 3f);
    }
    public void Damage_From_Water()
    {
        Dead_From_Fall(1, 3f);
    }
    /// <summary>
    /// Applies only on foot with CanDamage. On DifID 2 damage lands unless the player is in a boat
    /// with Heal below 6. On DifID 0 or 1 it lands only while Heal is at least 6, so there it stops
    /// near 6 unless one dose is large.
    /// </summary>
    public void Damage_From_Radiation(float Damage_Radiation)
    {
        if (Player_Controller.InCar == false && Player_Controller.CanDamage == true)
        {
            if (Player_Controller.CutSceneController.DifID == 2 && ((Player_Controller.InBoat == false) || (Player_Controller.InBoat == true && InventarController.Heal >= 6f)) ||
                Player_Controller.CutSceneController.DifID <= 1 && InventarController.Heal >= 6f)
            {
                // While Zahvat is true, the lower limit rises from 0.1 to 6.
                if (!Player_Controller.Zahvat && InventarController.Heal >= 0.1f)
                {
                    InventarController.Heal -= Damage_Radiation;
                }
                if (Player_Controller.Zahvat && InventarController.Heal >= 6f)
                {
                    InventarController.Heal -= Damage_Radiation;
                }
            }
            // The death check runs even when no damage was applied in this call.
            if (InventarController.Heal <= 0.12f)
            {
                Dead_From_Fall(2f, 0.5f);
                InventarController.Heal = 0f;
            }
        }
    }
    public void EnterWater()
    {
        if (Player_Controller.CutSceneController && Player_Controller.CutSceneController.Water_Blur_Mat)
        {
            Player_Controller.CutSceneController.Water_Blur_Mat.SetColor("_ColorBase", Player_Controller.CutSceneController.Water_Blur_Mat_Color);
        }
        Player_Controller.WaterBlur.SetActive(true);
    }
    /// <summary>
    /// Contact_Power is taken from timeFly, so the fall thresholds in Indikator_ColorSet are
    /// compared against flight time; powerContact is only stored.
    /// </summary>
    public void Fall_Damage(float powerContact, float timeFly)
    {
        FlyTime = timeFly;
        power_Contact = powerContact;
        Contact_Power = timeFly;
        Indikator_ColorSet();
    }
    public void Indikator_ColorSet()
    {
        // Example: with Contact_Power 0.85, the first two blocks both run. The indicator ends
        // yellow, Heal loses (Fall_Damage_1 + Fall_Damage_2) * 0.5, and DamageTimer starts twice.
        // At 0.95 the indicator also turns red and the player dies unless God_Mode is on. God_Mode
        // does not stop the Heal subtraction here.
        if (Dead == false && Damage == false)
        {
            if (Contact_Power >= Damage_1_Predel)
            {
                StartCoroutine(DamageTimer());
                Indikator.color = Color.green;
                InventarController.Heal -= Fall_Damage_1 * 0.5f;
            }

            if (Contact_Power >= Damage_2_Predel)
            {
                StartCoroutine(DamageTimer());
                Indikator.color = Color.yellow;
                InventarController.Heal -= Fall_Damage_2 * 0.5f;
            }

            if (Contact_Power >= Dead_2_Predel)
            {
                Indikator.color = Color.red;
                if (God_Mode == false)
                {
                    Dead_From_Fall(2f, 0.5f);
                }
            }

            if (InventarController.Heal <= 0 && God_Mode == false && Dead == false)
            {
                Dead_From_Fall(2f, 0.5f);
            }

            // The landing sound plays on every accepted call, even when no threshold is reached.
            Player_Controller.Player_SoundController.Fall_1_Sound();
        }
    }
    IEnumerator DamageTimer()
    {
        Damage = true;
        yield return wfs_02;
        Damage = false;
    }
    /// <summary>
    /// The full death sequence. timeToBlack is halved by BlackScreen before the fade, and
    /// speedBlack is passed to the global black screen.
    /// </summary>
    public void Dead_From_Fall(float timeToBlack, float speedBlack)
    {
        if (Dead == false)
        {
            // BodySounds is unparented so it stays in place when the player body is moved away
            // below.
            Player_Controller.Player_SoundController.BodySounds.transform.parent = null;
            // Player_ID 1 gets no blood effects, no partner alert and its own scream.
            if (Player_Controller.Player_ID != 1)
            {
                Player_Controller.BloodEffect(1);
                Player_Controller.BloodDecalSet();
                Player_Controller.BloodScreen.SetActive(true);
            }

            Dead = true;
            Player_Controller.SoundAction_Mute();
            Player_Controller.AudioListener_LowPass_Dead();

            Player_Controller.InventarDorvenoOff();
            if (Player_Controller.CutSceneController.MusicForDead)
            {
                Player_Controller.CutSceneController.MusicForDead.Play();
            }
            
            Player_Controller.AnimatorCamera.enabled = false;
            Player_Controller.Player_SoundController.RunUstalost.Stop();

            if (Player_Controller.CutSceneController && Player_Controller.CutSceneController.Water_Blur_Mat)
            {
                Player_Controller.CutSceneController.Water_Blur_Mat.SetColor("_ColorBase", Player_Controller.CutSceneController.Water_Blur_Mat_Color);
            }
            // Deaths in a boat or in water also reset the fixed timestep, show the water blur,
            // play the water sound and fade out the boat sound.
            if (Player_Controller.InBoat || WaterDead == true)
            {
                Player_Controller.FixedDeltaTime_Def();
                Player_Controller.WaterBlur.SetActive(true);
                Player_Controller.WaterDeadSound();
                
                if (Player_Controller.CutSceneController && Player_Controller.CutSceneController.BoatScript_Comp)
                {
                    Player_Controller.CutSceneController.BoatScript_Comp.SoundOffFade = true;
                }
            }

            // The sound controller is parented to the camera so it follows the camera as it falls.
            Player_Controller.Player_SoundController.gameObject.transform.parent = Player_Controller.PlayerCamera_TR;
            // The parent and pose must be cached before unparenting; Restart_after_Dead uses them
            // to put the camera back.
            CameraParent = Player_Controller.PlayerCamera_TR.parent;
            CameraPoseCash = Player_Controller.PlayerCamera_TR.localPosition;
            CameraRotCash = Player_Controller.PlayerCamera_TR.localEulerAngles;
            Player_Controller.PlayerCamera_TR.parent = null;
            // The collider and rigidbody added here are destroyed in Restart_after_Dead. The Dead
            // guard keeps a second death from adding duplicates.
            Player_Controller.PlayerCamera_TR.gameObject.AddComponent<SphereCollider>();
            Player_Controller.PlayerCamera_TR.gameObject.GetComponent<SphereCollider>().radius = 0.34f;
            Player_Controller.PlayerCamera_TR.gameObject.AddComponent<Rigidbody>();
            CameraRigid = Player_Controller.PlayerCamera_TR.gameObject.GetComponent<Rigidbody>();
            CameraRigid.mass = 50f;
            CameraRigid.angularDrag = 15f;
            // Random.Range with int bounds excludes the upper bound, so the result is 0 or 1. That
            // picks an x offset of +0.3 or -0.3 for the centre of mass.
            RandomNaklon = Random.Range(0, 2);
            if (RandomNaklon == 0)
            {
                CameraRigid.centerOfMass = new Vector3(0.3f, -0.2f, -0.1f);
            }
            if (RandomNaklon != 0)
            {
                CameraRigid.centerOfMass = new Vector3(-0.3f, -0.2f, -0.1f);
            }
            // World-space impulses: a force of (0, -60, 40) and a torque of (0, -20, 40), so the
            // camera drops and rolls.
            CameraRigid.AddForce(new Vector3(0, -30f, 20f) * 2f, ForceMode.Impulse);
            CameraRigid.AddTorque(new Vector3(0, -10f, 20f) * 2f, ForceMode.Impulse);

            Player_Controller.controller.enabled = false;
            Player_Controller.InventarController.PlayerBusy = true;
            Player_Controller.InventarController.CanInventar = false;

            // Heal is zeroed here, so every caller ends at 0 whatever damage brought it here.
            Player_Controller.InventarController.Heal = 0f;
            Player_Controller.InventarController.UpdateHealText(1);
            ComponentAndParamOff();

            Player_Controller.PlayerPoseControl = true;
            Player_Controller.MagnetGOFunc_Off_AfterDead();
            // The player body is parked at height 2000 while the camera lies where it fell, and
            // the camera target becomes this object.
            Player_Controller.gameObject.transform.position = new Vector3(0f, 2000f, 0f);
            Player_Controller.CameraControl = false;
            Player_Controller.CameraTarget = this.gameObject.transform;
            // Timeline: the fade starts after timeToBlack / 2, ParametersNUll locks control again
            // after 0.3 s, and RestartWindow opens the restart window after 3 s.
            StartCoroutine(BlackScreen(timeToBlack, speedBlack));
            if (Player_Controller.Player_ID != 1)
            {
                Player_Controller.Player_SoundController.Dead_Scream_Play();
                Partner_Alert();
            }

            if (Player_Controller.Player_ID == 1)
            {
                Player_Controller.Player_SoundController.Dead_Scream_Play_Killer();
            }
            StartCoroutine(RestartWindow());
            Player_Controller.Player_SoundController.Walk_Loop.volume = 0f;
            StartCoroutine(ParametersNUll());
        }
    }
    /// <summary>
    /// Repeats the control lock 0.3 s after death, so anything that re-enabled camera, movement or
    /// inventory in that gap is switched off again.
    /// </summary>
    IEnumerator ParametersNUll()
    {
        Player_Controller.CarTransmission_Gide_Off();
        yield return new WaitForSeconds(0.3f);
        Player_Controller.PlayerPoseControl = true;
        Player_Controller.CameraControl = false;
        Player_Controller.CameraTarget = this.gameObject.transform;
        Player_Controller.controller.enabled = false;
        Player_Controller.InventarController.PlayerBusy = true;
        Player_Controller.InventarController.CanInventar = false;
        Player_Controller.CarTransmission_Gide_Off();
        Player_Controller.Player_SoundController.Walk_Loop.volume = 0f;
        Player_Controller.InventarController.Condens_Power_Indikator_OFF();
    }
    /// <summary>
    /// Cancels interactions in progress so none stays active on the dead player: tool use, stairs,
    /// the open book, the winch puzzle and the QTE interface.
    /// </summary>
    public void ComponentAndParamOff()
    {
        if (Player_Controller.Tool_Action)
        {
            Player_Controller.Tool_Action.PlayerDead();
        }
        if (Player_Controller.StairsCanMov == true)
        {
            Player_Controller.Tool_Action.StairsHandOff_ifDead();
            Player_Controller.StairsCanMov = false;
        }
        if (Player_Controller.InventarController.BookState == true)
        {
            Player_Controller.InventarController.BookState = false;
        }
        if (Player_Controller.Take_Item && Player_Controller.Take_Item.LebedkaPuzzle == true)
        {
            Player_Controller.Take_Item.LebedkaPuzzle_On = false;
            Player_Controller.Take_Item.LebedkaPuzzle_Comp.Control = false;
            Player_Controller.Take_Item.ActionGO[1].SetActive(false);
        }
        Player_Controller.QTERotation_Off();
        Player_Controller.E_Button_Block.SetActive(false);
        Player_Controller.ShkalaQTE_Block.SetActive(false);
        Player_Controller.RotBlock.SetActive(false);
    }
    public void Partner_Alert()
    {
        if (PauseDeadPhrase == false && Player_Controller.Kurtka_Kofta_ID == 0 && Player_Controller.CutSceneController && Player_Controller.Menu_Script.FactGlavaNumber != 7)
        {
            Partner_Alert_ID = Random.Range(0, 8);
            if (Partner_Alert_ID == 1)
            {
                Player_Controller.CutSceneController.Partner_UinversalVoice(24);
            }
        }
    }

    /// <summary>
    /// Blocks the partner death phrase for 2 s. Each call starts its own coroutine, so with
    /// overlapping calls the first to finish clears the flag.
    /// </summary>
    public void PauseDeadPhraseFunc()
    {
        PauseDeadPhrase = true;
        StartCoroutine(PauseDeadPhraseFuncCorut());
    }
    IEnumerator PauseDeadPhraseFuncCorut()
    {
        yield return new WaitForSeconds(2f);
        PauseDeadPhrase = false;
    }
    /// <summary>
    /// Turns off photo mode and starts the stats display, then opens the restart window 3 s later.
    /// </summary>
    IEnumerator RestartWindow()
    {
        Player_Controller.Menu_Script.Photomode_OFF_AfterDead();
        Player_Controller.Photomode_Mode = false;
        Player_Controller.CutSceneController.Stats_Activation(0, 1f);
        yield return new WaitForSeconds(3f);
        Player_Controller.RestartWindow();
    }
    /// <summary>
    /// Waits only half of timeToBlack; for example, 2 gives a 1 s wait before the global fade
    /// starts.
    /// </summary>
    IEnumerator BlackScreen(float timeToBlack, float speedBlack)
    {
        yield return new WaitForSeconds(timeToBlack * 0.5f);
        if (Player_Controller.Menu_Script)
        {
            Player_Controller.Menu_Script.BlackScreen_Global_Start(speedBlack);
        }
    }

    /// <summary>
    /// If either save mark is set, a FactLevelNumber of 6 is raised to 7 before the last level is
    /// reloaded.
    /// </summary>
    public void Restart()
    {
        if (MetkaFrozenCity_Save == true && Player_Controller.Menu_Script.FactLevelNumber == 6)
        {
            Player_Controller.Menu_Script.FactLevelNumber = 7;
        }
        if (MetkaCascade_Save == true && Player_Controller.Menu_Script.FactLevelNumber == 6)
        {
            Player_Controller.Menu_Script.FactLevelNumber = 7;
        }
        Player_Controller.Menu_Script.RestartLastLevel();
    }

    /// <summary>
    /// Undoes the camera changes from Dead_From_Fall using its cached parent and pose. Destroy
    /// takes effect at the end of the frame.
    /// </summary>
    public void Restart_after_Dead()
    {
        Player_Controller.PlayerCamera_TR.parent = CameraParent;
        Player_Controller.PlayerCamera_TR.localPosition = CameraPoseCash;
        Player_Controller.PlayerCamera_TR.localEulerAngles = CameraRotCash;
        Destroy(Player_Controller.PlayerCamera_TR.gameObject.GetComponent<SphereCollider>());
        Destroy(Player_Controller.PlayerCamera_TR.gameObject.GetComponent<Rigidbody>());
        Player_Controller.AnimatorCamera.enabled = true;
        Dead = false;
        StartCoroutine(Restart_PoseSet());
        if (Player_Controller.Menu_Script)
        {
            Player_Controller.Menu_Script.BlackScreen_Global_End(0.4f);
        }
    }
    /// <summary>
    /// Teleports the player and sets only the yaw from RestartPose. Camera control, movement and
    /// inventory come back 1 s later.
    /// </summary>
    IEnumerator Restart_PoseSet()
    {
        Player_Controller.gameObject.transform.position = RestartPose.position;
        Player_Controller.MouseLook.m_CharacterController.transform.eulerAngles = new Vector3(0, RestartPose.eulerAngles.y, 0);
        Player_Controller.MouseLook.PlayerRotationSet();
        Player_Controller.CameraTarget = RestartPose.GetChild(0);
        Player_Controller.PlayerTrailClear();

        yield return new WaitForSeconds(1f);
        Player_Controller.CameraControl = true;
        Player_Controller.controller.enabled = true;
        Player_Controller.InventarController.PlayerBusy = false;
        Player_Controller.InventarController.CanInventar = true;
    }

    /// <summary>
    /// Drains only while Heal is at least 5: 0.2 per call on DifID 0, 0.5 otherwise. It cannot kill
    /// by itself, which is why Dead_FromMuhomor exists.
    /// </summary>
    public void MuhomorDamage()
    {
        if (InventarController.Heal >= 5f)
        {
            if (Player_Controller.CutSceneController.DifID == 0)
            {
                InventarController.Heal -= 0.2f;
            }
            else
            {
                InventarController.Heal -= 0.5f;
            }
        }
    }
    public void Dead_FromMuhomor()
    {
        Dead_From_Fall(2f, 0.5f);
    }

    /// <summary>
    /// Only SmallGodMode blocks this damage; God_Mode is not checked. A hit that takes Heal to 0 or
    /// below triggers the full death and clamps Heal to 0.
    /// </summary>
    public void Damage_From_explode(float Damage_Explode)
    {
        if (InventarController.Heal >= 0.1f && Player_Controller.SmallGodMode == false)
        {
            InventarController.Heal -= Damage_Explode;
        }
        if (InventarController.Heal <= 0 && Player_Controller.SmallGodMode == false)
        {
            Dead_From_Fall(2f, 0.5f);
            InventarController.Heal = 0f;
        }
        Player_Controller.Player_SoundController.Body_Hit();
    }
    /// <summary>
    /// A quick car death: the fade starts after 0.1 s at speed 2.
    /// </summary>
    public void Damage_InCar_Fast()
    {
        Damage_InCar(0.2f, 2f);
    }
    /// <summary>
    /// Checks Player_Controller.GodMode, not this component's God_Mode. Unlike Dead_From_Fall, it
    /// leaves the camera attached and does not zero Heal. It pushes the car with an explosion
    /// impulse and shakes the camera instead.
    /// </summary>
    public void Damage_InCar(float timeToBlack, float speedBlack)
    {
        if (Player_Controller.GodMode == false)
        {
            if (Car_Component_2)
            {
                Car_Component_2.Car_ExplodeImpulse(2222f);
            }
            Player_Controller.Player_SoundController.BodySounds.transform.parent = null;
            Player_Controller.BloodEffect(1);
            Dead = true;
            Player_Controller.AudioListener_LowPass_Dead();
            Player_Controller.AnimatorCamera.enabled = false;
            Player_Controller.controller.enabled = false;
            Player_Controller.InventarController.PlayerBusy = true;
            Player_Controller.InventarController.CanInventar = false;
            Player_Controller.CameraControl = false;
            StartCoroutine(CameraNoiseInCar());
            StartCoroutine(BlackScreen(timeToBlack, speedBlack));
            StartCoroutine(RestartWindow());
        }
    }
    /// <summary>
    /// Five random jolts, each up to ±5 degrees per axis, spaced 0.05, 0.1, 0.05 and 0.05 s apart.
    /// The jolts add up, so the final offset can reach ±25 degrees per axis.
    /// </summary>
    IEnumerator CameraNoiseInCar()
    {
        float rand = 5f;
        CameraRotCash.x = Random.Range(-rand, rand);
        CameraRotCash.y = Random.Range(-rand, rand);
        CameraRotCash.z = Random.Range(-rand, rand);
        Player_Controller.PlayerCamera_TR.localEulerAngles += CameraRotCash;
        yield return wfs_005;
        CameraRotCash.x = Random.Range(-rand, rand);
        CameraRotCash.y = Random.Range(-rand, rand);
        CameraRotCash.z = Random.Range(-rand, rand);
        Player_Controller.PlayerCamera_TR.localEulerAngles += CameraRotCash;
        yield return wfs_01;
        CameraRotCash.x = Random.Range(-rand, rand);
        CameraRotCash.y = Random.Range(-rand, rand);
        CameraRotCash.z = Random.Range(-rand, rand);
        Player_Controller.PlayerCamera_TR.localEulerAngles += CameraRotCash;
        yield return wfs_005;
        CameraRotCash.x = Random.Range(-rand, rand);
        CameraRotCash.y = Random.Range(-rand, rand);
        CameraRotCash.z = Random.Range(-rand, rand);
        Player_Controller.PlayerCamera_TR.localEulerAngles += CameraRotCash;
        yield return wfs_005;
        CameraRotCash.x = Random.Range(-rand, rand);
        CameraRotCash.y = Random.Range(-rand, rand);
        CameraRotCash.z = Random.Range(-rand, rand);
        Player_Controller.PlayerCamera_TR.localEulerAngles += CameraRotCash;
    }

    /// <summary>
    /// Applies only when the cut scene is not 1, Kurtka_Kofta_ID is 0, Player_ID is 0 and photo
    /// mode is off. For example, FrostLevel 10 on DifID 1 removes 10 * 0.2 * 0.9 = 1.8, and only
    /// while Heal is at least 5.
    /// </summary>
    public void FrostDamage(float FrostLevel)
    {
        if (Player_Controller && Player_Controller.CutSceneController.Cut_ID != 1 && Player_Controller.Kurtka_Kofta_ID == 0 && Player_Controller.Player_ID == 0 && Player_Controller.Photomode_Mode == false)
        {
            if (Player_Controller.CutSceneController.DifID == 0)
            {
                FrostFromDifficult = 0.2f;
            }
            if (Player_Controller.CutSceneController.DifID == 1)
            {
                FrostFromDifficult = 0.9f;
            }
            if (Player_Controller.CutSceneController.DifID == 2)
            {
                FrostFromDifficult = 1f;
            }
            if (InventarController.Heal >= 5f)
            {
                InventarController.Heal -= FrostLevel * 0.2f * FrostFromDifficult;
            }
        }
    }
    /// <summary>
    /// Shakes the camera and removes 1 health per call; at 0 or below it runs the full death
    /// sequence.
    /// </summary>
    public void DamageKoster()
    {
        Player_Controller.MouseLook.CameraHit_Noise(5f);
        if (InventarController.Heal >= 0.1f)
        {
            InventarController.Heal -= 1f;
        }
        if (InventarController.Heal <= 0)
        {
            Dead_From_Fall(2f, 0.5f);
            InventarController.Heal = 0f;
        }
    }
    /// <summary>
    /// The gain applies only while Heal is at most 100, and the result is not clamped, so 99.5 plus
    /// 2 gives 101.5.
    /// </summary>
    public void KosterTeplo_Plus(float _PlusLevel)
    {
        if (InventarController.Heal <= 100)
        {
            InventarController.Heal += _PlusLevel;
        }
    }
}
