/*
 * Declares PlayerController's fields and no methods. They cover cached coroutine delays, on/off
 * flags for player abilities, and tuning values for jumping, walking and running, camera field of
 * view, hand sway, attacks and the magnet, plus private timers and direction vectors. Public
 * fields appear in the Unity Inspector, grouped under Header labels, unless they are marked
 * HideInInspector. Because the class is partial, these fields are shared by every other part of
 * PlayerController.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
using UnityEngine.Rendering;
using static PlayerController;


public partial class PlayerController : MonoBehaviour {

    //OPT
    readonly WaitForSeconds wfs_005 = new WaitForSeconds(0.05f);
    /// <summary>
    /// Cached WaitForSeconds instances, one per delay length, which a coroutine can yield again and
    /// again instead of allocating a new one on every wait.
    /// </summary>
    readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
    readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
    readonly WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);
    readonly WaitForSeconds wfs_04 = new WaitForSeconds(0.4f);
    readonly WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);
    readonly WaitForSeconds wfs_06 = new WaitForSeconds(0.5f);
    readonly WaitForSeconds wfs_008 = new WaitForSeconds(0.08f);
    readonly WaitForSeconds wfs_1=new WaitForSeconds(1f);
    readonly WaitForSeconds wfs_2 = new WaitForSeconds(2f);
    readonly WaitForSeconds wfs_3 = new WaitForSeconds(3f);
    readonly WaitForSeconds wfs_4 = new WaitForSeconds(4f);
    readonly WaitForSeconds wfs_5 = new WaitForSeconds(5f);

    public bool CanDamage = true;
    public bool CanCollision_Global = true;
    /// <summary>
    /// As a HashSet, it holds each collider at most once, so adding a collider that is already
    /// present leaves the set unchanged.
    /// </summary>
    HashSet<Collider> hitObjects = new HashSet<Collider>();

    public bool CanPhonarBotLook = true;

    public bool NoEnergy_Message = true;

    public bool Heal_Point_Show = true;

    float _StepTag_Timer = 0.1f;
    float _Tag_Timer2 = 0.1f;


    public bool CanBlock = true;
    float BlockRandom = 1f;

    /// <summary>
    /// HideInInspector keeps these public maximum counts reachable from other scripts but hides
    /// them in the Inspector; Unity still serializes them, so values saved on the component can
    /// override these defaults.
    /// </summary>
    [HideInInspector]
    public int Battery_Max = 5;
    [HideInInspector]
    public int Det_Max = 10;
    [HideInInspector]
    public int MedicShpric_Max = 5;
    [HideInInspector]
    public int Himoz_Max = 5;
    [HideInInspector]
    public int Eat_Max = 5;

    /// <summary>
    /// Starts at -1, which no Unity quality level index (counted from 0) can equal, so a comparison
    /// against the real current level differs until this is first assigned.
    /// </summary>
    private int lastQualityLevel = -1;

    [Header("  Jump ________________________________________________________")]
    public float jumpSpeed = 8.0F;
    public bool ReflectMode=true;

    /// <summary>
    /// Starts far in the past: at startup, the time since the last jump measured from it is 0 -
    /// (-999) = 999 seconds, well over the 1-second jumpCooldown.
    /// </summary>
    float lastJumpTime= -999f;
    public float jumpCooldown= 1f;

    [Header("  Zahvat ________________________________________________________")]
    public bool Can_Zahvat = true;

    [Header("  Push ________________________________________________________")]
    public float PushPower = 2.0f;

    /// <summary>
    /// A header whose label is only underscores draws a plain divider above the movement fields in
    /// the Inspector.
    /// </summary>
    [Header("   ________________________________________________________")]

    public bool CanMov = true;
    public bool CanMov2 = true;

    public float Walk_Speed_Base = 1;
    public float Walk_Speed_Chain = 1;

    public float walkSpeed = 6f;
    public float walkSpeed_Sit = 1f;
    public float runSpeed = 8.0F;
    public float gravity = 20.0f;
    [HideInInspector]
    public float runSpeedDef = 1f;
    float RunSpeed_HandRotate=1;

    float BackWalk = 1f;

    Vector3 moveDirection = Vector3.zero;
    Vector3 moveDirectionCash = Vector3.zero;

    Vector3 moveDirection_Gorka = Vector3.zero;
    Vector3 moveDirection_Skolshenie = Vector3.zero;


    public float PowerForRun = 100f;

    public float Sit_Speed=1f;
    float Sit_Speed_photomode=1f;

    public float RaysacsLong = 1f;
    public float RaycastUpdate = 0.3f;
    float RaycastUpdateTimer = 0.3f;
  

    [Header("Camera parameters  ________________________________________________________")]
    public float FOV_Ref = 60f;
    public float FOV_Default = 60f;
    public float FOV_FromMenu = 60f;
    public float FOV_FromMenu_Fin = 60f;

    public float Camera_Dist_Ref = 1000f;

    public float FallLevel = 0.3f;
    float CameraAutotargetUpdate = 0.17f;

    public float PoseLerpSpeed = 1f;
    public float CameraLerpSpeed = 1f;

    public bool CanHideLocker = true;

    public float amount = 0.02F;
    public float JumpOffset0 = 1f;
    float JumpOffset = 1f;
    public float maxAmount = 0.03F;
    public float smooth = 3F;
    public float JumpOffsetLevel = 0.5f;
    public float HandsLerpSpeedStairs = 3f;
    public float StairsSpeed = 1f;
    public float HandRot = 0.5f;
    float HandRot2 = 0.5f;
    public float HandsPregradaUpdate = 1f;

    public float PhonarAmount = 1f;
    public float LookUpdate = 0.3f;
    float LookUpdateTimer = 0.3f;
    float LookUpdateTimer_Fix = 0.3f;

    [Header("Attack   ________________________________________________________")]
    public float UziShootSpeed = 0.3f;
    float UziTimer = 0.02f;
    bool HardAttack_Can = true;

    [Header("Magnet GO   ________________________________________________________")]
    public bool Magnet_Mode = true;
    public float MagnetPower = 1f;
    public float MagnetSmooth = 3f;
    public float ShootRigidImpulse = 100f;


    float BigPropTimer = -0.1f;

    string SKIP_Button_Text_Str = "Enter";

    public float ShkalaSizeRef=30f;

    public float ShkalaQTESizeRef = 30f;
    public bool CanRestart = true;
    float VFX_Update = 0.3f;
    float VFX_Update_ForSnow = 0.3f;

    public float Timer_Kashel = 15;

    public float MaxRedLevel=1f;
    public bool Vizibled = true;

    public bool Glitch_Sound_Can = true;

}
