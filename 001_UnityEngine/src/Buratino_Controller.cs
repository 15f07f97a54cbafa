/*
 * Drives one NavMesh enemy. Each frame it picks between chasing Target and wandering to the helper
 * point TargetRandom, then sets the NavMeshAgent's destination and speed and feeds the Animator
 * its walk, run, idle and attack values. Sight builds up through a throttled raycast toward the
 * player's camera that fills a look timer. Sounds, flashlight light and damage can switch the mode
 * directly through shared flags such as RandomTarget, LookRaycast and LookRaycast_Cash. Random
 * rolls on fixed timers start dodges, throws, jumps at the player, attacks, grabs and stuns; each
 * runs as a coroutine that sets and later clears its own flag. LateUpdate then bends the torso,
 * neck, head and legs on top of the animated pose, while the damage, explosion and death methods
 * lower Life and choose a death path.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// One component holds both the decision logic and the bone posing for a single enemy. Public
/// fields are Inspector tuning values or scene references. Private fields hold the timers and
/// cached values that Update, LateUpdate and the coroutines share.
/// </summary>
public class Buratino_Controller : MonoBehaviour
  {
    /// <summary>
    /// LateUpdate returns early when the distance to Target is above this value, so beyond 60 units
    /// no leg adjustment or procedural bending is applied.
    /// </summary>
    public float LateUpdate_Dist = 60f;
    /// <summary>
    /// Countdown in seconds for retrying the player lookup while Target or TargetDorveno is
    /// missing. Update resets it to 0.5 after each attempt.
    /// </summary>
    private float Update_FindGO = 0.5f;
    [Header("    ________________________________________________________")]
    public float ReversSpeed = 1f;
    /// <summary>
    /// Base walk factor. WalkSpeed_Base gets this plus a random offset in [-0.1, 0.2], so 1 becomes
    /// a value between 0.9 and 1.2.
    /// </summary>
    public float WalkSpeed_Base_Main = 1f;
    /// <summary>
    /// Jittered copy of WalkSpeed_Base_Main. It is set in Start and again about a second after each
    /// enable by WalkSpeed_BaseSet_Corut, so bots sharing a prefab walk at slightly different
    /// speeds.
    /// </summary>
    private float WalkSpeed_Base = 1f;
    /// <summary>
    /// Extra factor on WalkSpeed_Fin while chasing at or beyond Dist_Predel_Fast without running.
    /// The same state sets FastWalk.
    /// </summary>
    public float WalkSpeed_Base_Max = 1.5f;
    /// <summary>
    /// Extra factor on WalkSpeed_Fin while Run is true. It replaces the fast-walk factor, because
    /// fast walking only applies when not running.
    /// </summary>
    public float RunSpeed = 2f;
    [Header("    ________________________________________________________")]
    public float Anim_WalkSpeed_Base = 1f;
    public float Anim_WalkSpeed_Base_Max = 1f;
    public float Anim_RunSpeed = 1f;
    [Header("   ____________________")]
    public bool CanMovie = true;
    /// <summary>
    /// Required by the in-range attack check in Update. AttackFunc_FromTrigger does not read it.
    /// </summary>
    public bool CanAttack = true;
    private bool CanRotate_NavMesh = true;
    /// <summary>
    /// Agent angularSpeed captured in Start. It is restored after a dodge and whenever the bot is
    /// not standing still while wandering.
    /// </summary>
    private float NavMesh_Angular = 100f;
    private float Timer_To_randomEvent = 5f;
    /// <summary>
    /// Multiplier on the sideways dodge velocity in Uvorot, applied together with
    /// NavMesh_Velocity.x and UvorotRandom.
    /// </summary>
    public float Uvorot_speed = 1f;
    /// <summary>
    /// Length of the dodge state in seconds. Update applies the dodge velocity every frame for this
    /// long.
    /// </summary>
    public float Uvorot_time = 0.2f;
    /// <summary>
    /// Random speed scale picked for each dodge: 0.1..Uvorot_ToolMax while the player's ToolState
    /// is on, otherwise 0.5..Uvorot_GunMax.
    /// </summary>
    private float UvorotRandom = 1f;
    public float Uvorot_GunMax = 1f;
    public float Uvorot_ToolMax = 0.9f;
    /// <summary>
    /// Checked at the start of Uvorot_Corut, so clearing it blocks both the timed dodges and the
    /// dodges started by player input.
    /// </summary>
    public bool Uvorot_Can = true;
    /// <summary>
    /// Controls only the timed close-range dodge in Update. The dodge rolled in Attack_FromDorveno
    /// ignores it.
    /// </summary>
    public bool Uvorot_Always = true;
    /// <summary>
    /// Exclusive upper bound of the stun roll in DamageFunc. A stun needs roll 2, so 4 gives a 1 in
    /// 4 chance per eligible hit, and a value of 2 or less makes a stun impossible.
    /// </summary>
    public int TimeOut_ID_Variants = 4;
    /// <summary>
    /// When false, targetRoll in RandomTarget_Set is forced to 0, so wander points never aim at the
    /// player.
    /// </summary>
    public bool CanRandDorvenoFind = true;
    /// <summary>
    /// Exclusive upper bound of targetRoll. With 6, rolls 2 and 4 aim at the player (2 in 6), and
    /// roll 3 may pick a list point near a moving player.
    /// </summary>
    public int RandDorvenoFind_Max = 6;
    /// <summary>
    /// Half-width of the x and z box around the wander center. 20 gives a 40 by 40 area before the
    /// NavMesh snap.
    /// </summary>
    public float RandomRazbros = 20f;
    /// <summary>
    /// Maximum distance from the bot to the player's loud-sound position for that sound to send the
    /// bot there.
    /// </summary>
    public float HeartDistance = 25f;
    /// <summary>
    /// Together with timer_Idle_Max, the range in seconds between idle toggles. Each toggle may
    /// also start a run, a stop and a voice click.
    /// </summary>
    public float timer_Idle_Min = 4f;
    public float timer_Idle_Max = 11f;
    /// <summary>
    /// Lets repeated player pushes in Push_From_Player switch the bot to chasing.
    /// </summary>
    public bool PushAgression = true;
    /// <summary>
    /// Half-width of the x and z scatter around the player used for wander points during a search.
    /// </summary>
    public float FindingDorveno_State_Razbros = 2f;
    /// <summary>
    /// True while the player is within sight range. UpdateFX clears it beyond range only when
    /// CanLost is set.
    /// </summary>
    public bool LookTarget_Distantion = true;
    /// <summary>
    /// Sight range. The effective range is LookTarget_dist times LookTarget_dist_Diff, for example
    /// 15 × 1.4 = 21 units at difficulty 2.
    /// </summary>
    public float LookTarget_dist = 15f;
    public float LookTarget_dist_Diff = 1f;
    /// <summary>
    /// Central mode flag: true means wandering toward TargetRandom, false means chasing Target.
    /// Most chase-only logic in Update checks it.
    /// </summary>
    public bool RandomTarget = true;
    [Header("_______")]
    public float Timer_To_Random = 3f;
    /// <summary>
    /// Seconds until the next timed dodge attempt while close. Rerolled to 2..7 after each attempt.
    /// </summary>
    private float timerTo_Uvorot = 3f;
    [Header("Shoot ___________________________________")]
    private float AttackTimer = 0.3f;
    /// <summary>
    /// Countdown to the next shooting decision in Shoot_Func. Rerolled to 0.5..2 seconds.
    /// </summary>
    private float Shoot_Timer = 1f;
    /// <summary>
    /// Stop multiplier on agent speed: 0 halts walking, 1 walks. Update forces it back to 1 after
    /// it has stayed at 0 for 6 seconds.
    /// </summary>
    public float speedWalk_stop_no = 1f;
    /// <summary>
    /// Scales the throw impulse. The direction vector is not normalized, so the impulse also grows
    /// with distance: at 8 units and power 1 it is 8 × 5 = 40.
    /// </summary>
    public float Shoot_Trash_Power = 1f;
    /// <summary>
    /// Minimum distance to the target for a throw. The maximum is fixed at 13 units in
    /// Shoot_Trash_Check.
    /// </summary>
    public int Shoot_Trash_Distant = 6;
    /// <summary>
    /// Exclusive bound of the throw roll. Only roll 0 throws, so 3 gives a 1 in 3 chance per second
    /// while eligible.
    /// </summary>
    public int Shoot_Trash_RandomMax = 3;
    /// <summary>
    /// Seconds after the 2 s throw stop before the thrown objects are hidden and the next throw is
    /// allowed.
    /// </summary>
    public float Shoot_Trash_Timeout = 5f;
    [Header("_______")]
    public bool CanRunGlobal = true;
    /// <summary>
    /// When set, Start rolls CanRun_ID from 0..2. Only 0 or 1 lets RunOn start a run.
    /// </summary>
    public bool RandomRun = true;
    /// <summary>
    /// Exclusive bound of the spontaneous run roll. A run starts on 0, so with 1 every eligible
    /// idle toggle starts one.
    /// </summary>
    public int Spontann_Run_Max = 1;
    /// <summary>
    /// Allows the damage push. It is cleared for 1.5 s after a push when Otskok_Interval is set.
    /// </summary>
    public bool CanOtskok = true;
    /// <summary>
    /// Number of hits outside a stun that TimeOut_ID_Can must reach before a stun can start. The
    /// counter resets when a stun starts.
    /// </summary>
    public int TimeOut_ID_Can_predel = 4;
    /// <summary>
    /// When set, a close explosion with fast death flagged kills outright, whatever Life is.
    /// </summary>
    public bool CanDead_Explode = true;
    /// <summary>
    /// Fixed agent speed while is_OnOffMeshLink is set.
    /// </summary>
    public float OffMeshLink_Speed = 5f;
    /// <summary>
    /// Holds the last jump roll. The jump is tried only when it equals 1.
    /// </summary>
    private float Jump_to_Player_ID = 5f;
    /// <summary>
    /// Lowered by 0.1 on each 0.1 s tick, so the jump roll happens about once per second.
    /// </summary>
    private float Jump_to_Player_Timer = 1f;
    /// <summary>
    /// Exclusive bound of the jump roll. 4 gives a 1 in 4 chance per second while the other
    /// conditions hold.
    /// </summary>
    public int Jump_to_Player_Random = 4;
    /// <summary>
    /// Cleared during a jump and for 3 s after it, which blocks the next jump check.
    /// </summary>
    private bool Jump_to_Player_Can = true;
    public bool GlitchEffect_Can = true;
    /// <summary>
    /// Distance within which a switched-on player flashlight can alert the bot.
    /// </summary>
    public float Flashlight_Detect_Dist = 60f;
    /// <summary>
    /// Distance within which a fast-moving player (speed at least 1.8) is heard while the bot
    /// wanders.
    /// </summary>
    public float HeartSmallWalk_dist = 3f;
    /// <summary>
    /// When false, RaycastLook sets the sight flags on every check and UpdateFX never clears
    /// LookTarget_Distantion, so the player is never lost.
    /// </summary>
    public bool CanLost = true;
    /// <summary>
    /// Confirmed sight. It is set when the look timer fills or by the hearing, aggression and
    /// hard-look paths, and it lapses when LookRaycast_Timer runs out.
    /// </summary>
    public bool LookRaycast = true;
    /// <summary>
    /// Raw sight from the latest raycast: set on a hit on the player, cleared on a hit on anything
    /// else.
    /// </summary>
    public bool LookRaycast_Cash = true;
    /// <summary>
    /// Recently-seen flag for locker detection. Each sighting refills its timer to 1, which drains
    /// at five times frame time, so the flag clears about 0.2 s of frame time after the last
    /// sighting.
    /// </summary>
    public bool LookRaycast_Locker = true;
    private float LookRaycast_Locker_Timer = 0.1f;
    /// <summary>
    /// Remaining time of confirmed sight. It is refilled with Timer_Lost on each confirmation and
    /// counted down in RaycastLook.
    /// </summary>
    private float LookRaycast_Timer = 5f;
    /// <summary>
    /// Value loaded into LookRaycast_Timer when sight is confirmed or forced.
    /// </summary>
    public float Timer_Lost = 2f;
    /// <summary>
    /// Seconds until the next wander point. The hearing paths set it to 30 so the heard position is
    /// kept.
    /// </summary>
    public float RandomTransformSet_Timer = 5f;
    /// <summary>
    /// Threshold that timerForLook must reach before sight is confirmed. RaycastLook shows how fast
    /// it fills.
    /// </summary>
    public float TimeForLook = 0.3f;
    /// <summary>
    /// Countdown in Check_For_Locker_Window. It drains at three times frame time and is rerolled to
    /// 0.5..3.
    /// </summary>
    private float Locker_AutoDetect = 1f;
    public bool LockerCheckRandom = true;
    /// <summary>
    /// Desired agent speed. Update rebuilds it every frame from WalkSpeed_Base and WalkSpeed_Agent,
    /// then multiplies in the fast, run and aggression factors.
    /// </summary>
    private float WalkSpeed_Fin = 1f;
    /// <summary>
    /// The agent's Inspector speed, captured in Start before NavMesh_Movie begins rewriting
    /// navAgent.speed.
    /// </summary>
    private float WalkSpeed_Agent = 1f;
    /// <summary>
    /// Countdown for the random alert sound, lowered in 0.1 steps per tick and rerolled to 8..14.
    /// </summary>
    private float VtorostepTimer = 3f;
    public GameObject Marker_Damage;
    [Header("    ________________________________________________________")]
    public float Dist_Predel_Fast = 5f;
    /// <summary>
    /// Distance to TargetDorveno measured in CheckDist. OnEnable sets 50 so the short-range hearing
    /// checks do not fire before the first measurement.
    /// </summary>
    private float Dist_To_Dorveno = 1f;
    /// <summary>
    /// Distance from the ray origin to Leg_Norm, measured in Start when FootIK is on. Ground at
    /// exactly this distance gives a leg offset of zero.
    /// </summary>
    private float Leg_NormDist = 0.4f;
    /// <summary>
    /// Lower clamp of the per-leg offsets in RaycastIK.
    /// </summary>
    public float Leg_Offset_Limit = 0.2f;
    public bool IK_Simple_Mode = true;
    public bool IK_ForBuratino = true;
    public bool IK_ForTeacher = true;
    /// <summary>
    /// Share of the smoothed look angle added to the neck bone in LateUpdate.
    /// </summary>
    public float Neck_Rotate = 0.6f;
    /// <summary>
    /// Clamp in degrees for the look angle. Coming within 5 degrees of it starts a body turn.
    /// </summary>
    public float Tors_Rotate_Limit = 60f;
    public bool NeckRotate = true;
    /// <summary>
    /// Cleared during a stun and for 2 s after it. While false, LateUpdate does not aim the head at
    /// the target.
    /// </summary>
    public bool HeadSpider_Anim_Rel_AfterTimeOut = true;
    [Header(" ____________________")]
    public float Neck_Speed = 4f;
    [Header("  Rotate Body ________________________________________________________")]
    public bool Can_BodyRotate = true;
    /// <summary>
    /// Scales the yaw rate of a body turn. At 1 and full power the turn runs at 100 degrees per
    /// second.
    /// </summary>
    public float BodyRotate_Speed = 1f;
    public bool Procedure_Anim = true;
    /// <summary>
    /// A 0..1 blend on all procedural bends. It eases toward 0 during a locker approach, grab or
    /// stun, and toward 1 otherwise, at rate 1 per second.
    /// </summary>
    private float _Procedural_Level = 1f;
    /// <summary>
    /// Opacity of the snow effect. Snow_On sets it to 1, UpdateFX fades it, and above 0.4 it blocks
    /// sight confirmation.
    /// </summary>
    public float Snow_Alpha = 1f;
    /// <summary>
    /// Axis for the damage recoil on Tors_Root_Vert: 1 is x, 2 is y, 3 is z. Other values add
    /// nothing.
    /// </summary>
    public int TorsVertical_XYZ = 3;
    [Header("  Damage  ________________________________________________________")]
    public float Tors_Vec = 1f;
    public float Head_Vec = 1f;
    /// <summary>
    /// Speeds up the fall of Damage_Impulse after a hit.
    /// </summary>
    public float _ImpulseSpeed = 1f;
    [Header(" ___________________________")]
    public float DamageAnim_TimeSpeed = 1f;
    /// <summary>
    /// DamageFunc sets Damage_Impulse to this on each hit. Its half, cached in Start, sets the
    /// decay rates.
    /// </summary>
    public float DamageAnim_Power = 5f;
    private float DamageAnim_Power_Half = 5f;
    /// <summary>
    /// When set, LateUpdate applies the nose, ear and eye deformation flags rolled on hits.
    /// </summary>
    public bool MeshDeform = true;
    [Header("  Damage  Ballon________________________________________________________")]
    public float Ballon1_Life = 20f;
    public float Ballon2_Life = 20f;
    /// <summary>
    /// Attack reach beyond the agent's stoppingDistance. Attacks start at a distance of at most
    /// stoppingDistance plus this, or 0.5 more when CanAttack_InAgregat is set.
    /// </summary>
    public float Distance_Attack = 0.5f;
    /// <summary>
    /// Number of locker take attempts, increased each time Enemy_TakeUs_Corut runs.
    /// </summary>
    private int LockerAct_ID;
    /// <summary>
    /// During an attack pause the agent slows by 0.6 per second when set and by 0.1 per second when
    /// not.
    /// </summary>
    public bool StopWhenAttack = true;
    /// <summary>
    /// Master grab gate. OnEnable clears it for 7 s when MuravZahvatTimer is set.
    /// </summary>
    public bool Can_Zahvat_Global = true;
    /// <summary>
    /// Lowered after each grab attempt when Zahvat_Limit is set.
    /// </summary>
    public int Zahvat_Limit_ID = 3;
    /// <summary>
    /// Maximum distance from the player's camera to Zahvat_TargetDist for a grab roll.
    /// </summary>
    public float Zahvat_Target_dist = 1f;
    /// <summary>
    /// Seconds a grab lasts before the kill. Zahvat_On sets 6, or 3 without the button prompt, and
    /// the danger scream comes at 70% of it.
    /// </summary>
    public float ZahvatTimer_Predel = 6f;
    /// <summary>
    /// Exclusive bound of the grab roll. Only roll 2 counts, so values of 2 or less never grab
    /// unless Zahvat_Absolute is set.
    /// </summary>
    public int Zahvat_Veroyatnost = 4;
    /// <summary>
    /// When set, the grab shows the player's button prompt and lasts 6 s instead of 3.
    /// </summary>
    public bool Can_Zahvat_QTE = true;
    /// <summary>
    /// Successful grab rolls still needed. The grab starts when it reaches 0, and then it is reset
    /// to 3.
    /// </summary>
    private int Zahvat_Score = 3;
    [Header("  Life  ________________________________________________________")]
    public float Life = 100f;
    /// <summary>
    /// Life captured on each enable; explosion damage is a fraction of it. On the first enable
    /// OnEnable runs before Start, so it leaves out Start's random bonus.
    /// </summary>
    private float Life_Ref = 100f;
    /// <summary>
    /// A Dead_Var 1 bot turns on its fire effect once Life falls to half of this.
    /// </summary>
    public float Life_Ref_2 = 100f;
    /// <summary>
    /// Life reference for the enemy bar and for the SpiderMom smoke threshold. Below 1 the bar is
    /// not updated.
    /// </summary>
    public float LifeForShkala = 100f;
    /// <summary>
    /// Life at the first MaterialFromDamage call, treated as 100% for the damage shader level.
    /// </summary>
    private float Life_FirstDamage = 100f;
    /// <summary>
    /// One percent of Life_FirstDamage.
    /// </summary>
    private float PercentLife = 100f;
    public float CarCrush_KM = 20f;
    [Header("  Damage to Player ________________________________________________________")]
    public bool Can_Damage = true;
    public float Damage_FromNPC = 5f;
    public float Damage_FromNPC_Shoot = 5f;
    /// <summary>
    /// Small blood decals allowed. The count check uses at-most, so 3 allows four.
    /// </summary>
    public int Number_Of_Small_Decal_Max = 3;
    [Header("    ________________________________________________________")]
    public Key_Manager KeyManager;
    public NPC_Sound_Controller NPC_SoundController;
    public ChangeRobot_Voice ChangeRobotVoice;
    public Sound_Steps_Script SoundStepsScript;
    public Phisics_Freeze_Timer PhisicsFreezeTimer;
    public Servo_LookAt ServoLookAt;
    public Enemy_Ragdoll EnemyRagdoll;
    /// <summary>
    /// Player component shared by most methods. Start, Find_GO and Find_TargetDorveno fill it.
    /// </summary>
    public PlayerController Player_Controller;
    /// <summary>
    /// 0 while alive. Any other value skips most of Update and all of LateUpdate.
    /// </summary>
    public int DeadState;
    /// <summary>
    /// Guards the death coroutine so a second call does nothing.
    /// </summary>
    private bool Dead_Started;
    /// <summary>
    /// Above 0 during special deaths. It blocks body turns, attacks and the normal death.
    /// </summary>
    public int DeadState_Special;
    public bool StartDead;
    public Bot_Freeze BotFreeze;
    public Simple_AI SimpleAI;
    public IK_Simple IK_SimpleR;
    public IK_Simple IK_SimpleL;
    public IK_Simple IK_SimpleB;
    /// <summary>
    /// Makes OnEnable run NavMesh_Correction.
    /// </summary>
    public bool FreezeMode;
    /// <summary>
    /// Blocks the random limb removal in Start and LateUpdate.
    /// </summary>
    public bool FreezeMode_ForKonechnost;
    public SceneLoaded Scene_Loaded;
    /// <summary>
    /// Fetched again in Start, so any Inspector value is overwritten.
    /// </summary>
    public NavMeshAgent navAgent;
    public Animator anim;
    /// <summary>
    /// The transform chased and measured against. Find_GO sets it from the player.
    /// </summary>
    public Transform Target;
    /// <summary>
    /// Transform used for Dist_To_Dorveno. Update looks it up again while it is missing.
    /// </summary>
    public Transform TargetDorveno;
    /// <summary>
    /// Helper object created in Awake. Every wander and hearing path moves it, and the agent walks
    /// to it while RandomTarget is set.
    /// </summary>
    public Transform TargetRandom;
    /// <summary>
    /// The player's camera. It is the aim point for sight rays, jump casts, throws and head
    /// turning.
    /// </summary>
    public Transform Target_HeadPlayer;
    /// <summary>
    /// Optional origin for the distance to Target, used instead of this transform.
    /// </summary>
    public Transform PointForDistance;
    [Header("   Hard_Target ________________________________________________________")]
    public bool PathDebug;
    public Transform Hard_Target;
    /// <summary>
    /// While set, chase and wander destinations go to Hard_Target through HardTarget_Set, and
    /// dodges, grabs, stuns and jumps are blocked.
    /// </summary>
    public bool Hard_Target_Mode;
    /// <summary>
    /// Walk to Hard_Target when set, run otherwise.
    /// </summary>
    public bool HardTarget_Walk;
    /// <summary>
    /// Lets the grab roll happen even in hard target mode.
    /// </summary>
    public bool HardTargetIgnore;
    public bool LookAtUsHard;
    /// <summary>
    /// Forces confirmed sight on each raycast check, and fast turning toward Target within 3 units.
    /// </summary>
    public bool HardLook;
    /// <summary>
    /// Lets a player jump within 6 units be heard while wandering.
    /// </summary>
    public bool HearJump;
    public bool RotateNaklon_Mode;
    public SpriteRenderer _Sprite;
    [Header("  Category_____________________________________________")]
    public bool SpiderMom;
    public bool CanAttack_InAgregat;
    /// <summary>
    /// Fixes the attack pause at 1 s and limits attack rolls to 0..4 when chain attacks are off.
    /// </summary>
    public bool Attack_Alwaise;
    /// <summary>
    /// Turns on the periodic aggression reroll in Update while chasing.
    /// </summary>
    public bool Agression;
    /// <summary>
    /// Allows the foot attack when the crouching player is within reach.
    /// </summary>
    public bool Can_SitFootAttack;
    /// <summary>
    /// True while the player crouches within foot reach. During an attack pause it makes the bot
    /// face Target quickly.
    /// </summary>
    private bool FootAttack_Rotate;
    public bool IgnoreBlock;
    private float currentAngularVelocity;
    /// <summary>
    /// Forward vector from the previous SmartRot call, used to measure the turn per frame.
    /// </summary>
    private Vector3 lastFacing;
    private Vector3 moveDirection;
    public bool SmartRotateAnim;
    /// <summary>
    /// The x component is the dodge speed; the y component is the damage push speed along the bot's
    /// forward axis.
    /// </summary>
    public Vector3 NavMesh_Velocity;
    /// <summary>
    /// True for 0.2 s after a push starts. Update rewrites the agent velocity every frame during
    /// that time.
    /// </summary>
    public bool BackPush;
    /// <summary>
    /// True during a dodge. It blocks attacks and another dodge.
    /// </summary>
    private bool UvorotState;
    /// <summary>
    /// Dodge side, +1 or −1, chosen 50/50.
    /// </summary>
    private float UvorotVec;
    private int UvorotVecInt;
    /// <summary>
    /// Remembers whether the attack trigger was past 0.5 on the previous frame.
    /// </summary>
    private bool Attack_GamepadState;
    /// <summary>
    /// Raises the chance of dodging on the player's attack input from 1 in 3 to 1 in 2.
    /// </summary>
    public bool Uvorot_Hard;
    /// <summary>
    /// Gives each hit a 1 in 4 chance to call Agression_On.
    /// </summary>
    public bool Agression_AfterShoot;
    private int Agression_AfterShoot_ID;
    public bool FindingDorveno_Hard;
    private int TimeoutVar_ID;
    /// <summary>
    /// When set, each AttackFunc call advances Attack_Phasa through 1, 2, 0. Phase 2 skips the grab
    /// roll and the attack animation.
    /// </summary>
    public bool Attack_Phasa_Score;
    private int Attack_Phasa;
    /// <summary>
    /// Push time accumulated in Push_From_Player. After 0.33 s it starts a chase and resets.
    /// </summary>
    private float Timer_PushAgression;
    [Header("_____________________________________________")]
    public bool SimpleTarget;
    /// <summary>
    /// True during a search, when wander points scatter around the player. Finding_Dorveno sets it
    /// for 8..12 s and FindDorvenoOnTimer for 10 s.
    /// </summary>
    public bool FindingDorveno_State;
    public bool FindingDorveno_State_Alwaise;
    [Header(" Target_Point  _______")]
    public bool Target_Point;
    public Transform[] Target_Point_List;
    private GameObject[] Target_Point_ListGO;
    /// <summary>
    /// Distance to the last wander point. The next wander delay is 4 + this to 7 + this seconds.
    /// </summary>
    private float distanceToTarget;
    /// <summary>
    /// Selects List1, List2 or List3 by Target_Point_NewVar_Level 0, 1 or 2, instead of
    /// Target_Point_List.
    /// </summary>
    public bool Target_Point_NewVar;
    public int Target_Point_NewVar_Level;
    public Transform[] Target_Point_List1;
    public Transform[] Target_Point_List2;
    public Transform[] Target_Point_List3;
    /// <summary>
    /// True while chasing at or beyond Dist_Predel_Fast without running. It selects the fast-walk
    /// animation scale.
    /// </summary>
    public bool FastWalk;
    public bool isRotating;
    /// <summary>
    /// Smoothed per-frame turn angle in degrees from SmartRot.
    /// </summary>
    private float isRotating_Float;
    private float isRotating_lerp;
    /// <summary>
    /// Mirrors the Animator's Walk bool, which UpdateFX sets.
    /// </summary>
    public bool isWalk;
    [Header("_______")]
    public bool RandomStop;
    /// <summary>
    /// True while stopped for a random stop or a throw. It blocks the jump check.
    /// </summary>
    private bool RandomStop_Fact;
    public Shoot_Script ShootScript;
    public bool CanShoot;
    /// <summary>
    /// When set, shooting runs only while sight is confirmed.
    /// </summary>
    public bool CanShoot_IfLook;
    /// <summary>
    /// Adds a second 1 in 4 roll before shooting starts.
    /// </summary>
    public bool Shoot_Final_Random;
    private int Shoot_FinalID;
    /// <summary>
    /// Whether Shoot_Func fires this frame. LateUpdate also aims the head while it is set.
    /// </summary>
    private bool Shooting;
    private float Shoot_ID;
    private int ShootTargetID;
    private float speedWalk_stop_no_Timer;
    [Header("Shoot Trash___________________________________")]
    public bool Shoot_Trash;
    public bool Shoot_Trash_Start;
    /// <summary>
    /// Cleared for 4 s after each enable.
    /// </summary>
    public bool Shoot_Trash_Can;
    /// <summary>
    /// True during the 2 s throw stop. Meanwhile Update turns the bot slowly toward Target.
    /// </summary>
    private bool Shoot_Trash_State;
    private int Shoot_Trash_ID;
    private float Shoot_Trash_Timer;
    public GameObject Shoot_Trash_GO;
    /// <summary>
    /// Clone of Shoot_Trash_GO for the dual throw, made in Start when Twoo_Knife is set.
    /// </summary>
    private GameObject Shoot_Trash_GO_2;
    public Transform Shoot_Trash_Hand;
    public Transform Shoot_Trash_Hand2;
    private Vector3 Trash_direction;
    private Vector3 Trash_direction_Pose;
    /// <summary>
    /// Euler offset added after a thrown object is aimed at the camera.
    /// </summary>
    public Vector3 Trash_direction_Poseoffset;
    /// <summary>
    /// Allows the dual throw, chosen 50/50 for each throw.
    /// </summary>
    public bool Twoo_Knife;
    private int Twoo_Knife_Random;
    /// <summary>
    /// Running flag. RunOn sets it; RunOff and the 5..10 s timer clear it.
    /// </summary>
    public bool Run;
    /// <summary>
    /// Run permission roll. RunOn starts running only for 0 or 1.
    /// </summary>
    public int CanRun_ID;
    /// <summary>
    /// Lets an idle toggle roll a run while chasing with sight or during a search.
    /// </summary>
    public bool Spontann_Run;
    private int Spontann_Run_ID;
    /// <summary>
    /// Keeps Run set through RunOn and triggers RunOn at any distance.
    /// </summary>
    public bool AlwaysRun;
    [Header("_______")]
    public bool Damage_TimeOut;
    /// <summary>
    /// Stun roll. A stun needs 2.
    /// </summary>
    private int TimeOut_ID;
    /// <summary>
    /// Push roll from 0..3. A roll of 0 or 1 pushes.
    /// </summary>
    private int Damage_Otskok_ID;
    public bool Otskok_Interval;
    /// <summary>
    /// Hits counted outside stuns, compared with TimeOut_ID_Can_predel.
    /// </summary>
    private int TimeOut_ID_Can;
    [Header("_______")]
    public bool is_OnOffMeshLink;
    /// <summary>
    /// Enables the off-mesh-link jump animation.
    /// </summary>
    public bool Can_offMesh_Jump;
    /// <summary>
    /// Set while the agent is on a link, so the jump trigger fires once per link.
    /// </summary>
    public bool offMesh_Jump;
    private bool MoveAcrossNavMeshesStarted;
    [Header(" Jump to Player_______")]
    public bool Jump_to_Player;
    /// <summary>
    /// Landing point: the player's FootPoint, 0.2 units lower, cached when the jump starts.
    /// </summary>
    private Vector3 Player_Pose_Cash;
    /// <summary>
    /// True during the leap. Update skips NavMesh_Movie and the attack check meanwhile.
    /// </summary>
    private bool Jump_to_Player_Act;
    /// <summary>
    /// True while Update pulls the position toward the landing point.
    /// </summary>
    public bool Jump_to_Player_Act_Lerp;
    private Vector3 Player_Rot_Cash;
    /// <summary>
    /// Origin of the jump sphere cast. It is turned to face the camera first.
    /// </summary>
    public Transform Jump_Raycast;
    private RaycastHit hit_Jump_Raycast;
    [Header("_______")]
    public bool Detect_Alert_Can;
    /// <summary>
    /// Set after the first alert glitch and cleared when sight lapses, so the glitch plays at most
    /// once per sighting.
    /// </summary>
    public bool Detect_Alert_Glitch;
    /// <summary>
    /// Counts alerts. The glitch effect plays on counts 1..3, and the counter wraps after 10.
    /// </summary>
    private int Detect_Alert_Glitch_Timer;
    /// <summary>
    /// Lets a switched-on flashlight confirm sight directly in UpdateFX. It also turns off the
    /// normal confirmation branch in Update.
    /// </summary>
    public bool Flashlight_LookFast;
    /// <summary>
    /// Set once per flashlight-on period so BotHear runs only once. Cleared when the flashlight
    /// goes off.
    /// </summary>
    private bool Flashlight_State;
    /// <summary>
    /// Enables the flashlight check on each 0.1 s tick.
    /// </summary>
    public bool Flashlight_Detect;
    private RaycastHit hit_LookRaycast;
    public LayerMask LookRay_Mask;
    /// <summary>
    /// Ray origin. Its helper child is aimed at the camera before each sight raycast.
    /// </summary>
    public Transform LookRaycas_TR;
    private Transform LookRaycas_TR_Inst;
    /// <summary>
    /// Transform of the last sight or jump cast hit.
    /// </summary>
    public Transform LookTargetTR;
    /// <summary>
    /// Countdown for CheckDist. It is lowered only when UpdateFX runs.
    /// </summary>
    private float Timer_CheckDistance;
    /// <summary>
    /// Look timer: sight hits fill it and misses drain it. Sight is confirmed when it reaches
    /// TimeForLook.
    /// </summary>
    private float timerForLook;
    /// <summary>
    /// Plays while the bot is partly noticing the player.
    /// </summary>
    public AudioSource LookSound;
    [Header(" Locker _______")]
    public bool CanFindLocker;
    /// <summary>
    /// True while the bot targets the player's locker. During that time stoppingDistance is 0.05
    /// and the agent heads for Locker_Enemy_Pose.
    /// </summary>
    public bool LockerDetect;
    /// <summary>
    /// The player's InLocker value from the previous check, used to catch the moment the player
    /// enters.
    /// </summary>
    private bool InLocker;
    public Transform Locker_Enemy_Pose;
    public DoorScript Locker_Component;
    /// <summary>
    /// Agent stoppingDistance from Start, restored when a locker approach ends.
    /// </summary>
    public float stopping_Distance_Cash;
    /// <summary>
    /// True during the locker take. The bot turns toward LookTargetEnemyLocker and attacks are
    /// blocked.
    /// </summary>
    public bool TakeUs;
    /// <summary>
    /// Blocks another take for 1 s after one ends.
    /// </summary>
    public bool TakeUsPause;
    public Transform LookTargetEnemyLocker;
    private int Locker_AutoDetect_ID;
    /// <summary>
    /// Marks a locker check that opens the locker without the take animation or aggression.
    /// </summary>
    public bool Locker_CheckHolost;
    public Transform Locker_CheckHolost_Target;
    [Header("_______")]
    public float factSpeed;
    /// <summary>
    /// Animator RunLerp value. It eases toward RunLerp_Cash, which is 1 while running and 0
    /// otherwise.
    /// </summary>
    private float RunLerp;
    private float RunLerp_Cash;
    [HideInInspector]
    public float factSpeed_cash;
    /// <summary>
    /// Raw speed sample: the distance moved since the last tick × 0.5.
    /// </summary>
    public float factSpeed_cashUpdate;
    private float SpeedDetect_Timer;
    [HideInInspector]
    public Vector3 lastPosition;
    /// <summary>
    /// Seconds until the next idle toggle.
    /// </summary>
    private float timer_Idle;
    /// <summary>
    /// Animator RandomIdle value, easing toward 1 or 0 at 0.8 per second.
    /// </summary>
    private float idle_Lerp;
    private bool idle_bool;
    /// <summary>
    /// Countdown for UpdateFX, reset to 0.05.
    /// </summary>
    private float timer;
    /// <summary>
    /// Distance to Target, refreshed in UpdateFX. Start sets 10 so close-range logic does not fire
    /// before the first measurement.
    /// </summary>
    private float distance;
    [Header("  Foot IK ________________________________________________________")]
    public bool FootIK;
    /// <summary>
    /// Countdown for the foot raycasts in LateUpdate, reset to 0.1.
    /// </summary>
    private float timer2;
    public Transform Ray_L;
    public Transform Ray_R;
    public Transform Ray_B;
    private RaycastHit hitIK_L;
    private RaycastHit hitIK_R;
    private RaycastHit hitIK_B;
    public LayerMask Ray_Mask;
    private Vector3 Marker_L;
    private Vector3 Marker_R;
    private Vector3 Marker_B;
    public Transform Leg_Norm;
    public float Leg_Offset;
    [Header("  Bones ________________________________________________________")]
    public Transform TorsMarker;
    /// <summary>
    /// Height of TorsMarker above the camera, clamped to ±1.2 within 7 units and set to 0 beyond.
    /// </summary>
    private float TorsMarker_Level;
    /// <summary>
    /// Smoothed torso height offset. LateUpdate adds 30 degrees per unit of it to Tors_ForTarget.
    /// </summary>
    private float TorsMarker_Level_Fin;
    public bool IK_ForMuravey;
    public bool IK_ForSpider;
    public Transform Leg_L_1;
    public Transform Leg_R_1;
    public Transform Leg_B_1;
    /// <summary>
    /// Leg offsets from RaycastIK. The lerp versions below are their smoothed forms, used by the
    /// Leg_IK methods.
    /// </summary>
    private float Dist_L;
    private float Dist_R;
    private float Dist_B;
    private float Dist_L_lerp;
    private float Dist_R_lerp;
    private float Dist_B_lerp;
    public Transform Leg_L_2;
    public Transform Leg_R_2;
    public Transform Leg_B_2;
    private Vector3 Leg_L_cash;
    private Vector3 Leg_R_cash;
    private Vector3 Leg_B_cash;
    [Header(" ____________________")]
    public Transform Tors_ForTarget;
    public Transform Tors_Root_ForMarker;
    public Transform Tors_Root;
    public Transform Tors_Root_Vert;
    /// <summary>
    /// Scale of the look angle added to Tors_Root in LateUpdate.
    /// </summary>
    public float Tors_Rotate;
    /// <summary>
    /// Torso look angle, read from the marker's local x euler and clamped to ±Tors_Rotate_Limit.
    /// </summary>
    public float Tors_lookAt_Cash;
    private float Tors_lookAt_Cash_fin;
    /// <summary>
    /// Marker created in Start. Update turns it toward the target and reads its angle.
    /// </summary>
    private Transform Tors_Root_Maker;
    private Vector3 Tors_Vec_Cash;
    public Transform Neck_Root;
    public bool HeadSpider_Anim;
    public bool HeadSpider_Anim_Bool1;
    public bool HeadSpider_Anim_Bool2;
    /// <summary>
    /// Set in LateUpdate while shooting or seeing the player. Update then turns the head copy
    /// toward the camera.
    /// </summary>
    public bool HeadSpider_Anim_Fact;
    public Transform HeadSpider;
    private Quaternion HeadSpider_Quater;
    public Vector3 HeadSpider_Vector;
    public Vector3 HeadSpider_Vector_Correct;
    public Vector3 HeadSpider_Vector_Correct2;
    public Vector3 HeadSpider_Vector_Correct3;
    private Vector3 HeadSpider_Vector_Cash;
    private Transform HeadSpider_Copy;
    private GameObject HeadSpider_Copy_GO;
    public float LerpHead_Level;
    public Transform Forward_Target;
    public Vector3 LerpedTarget_Head;
    [Header(" SpiderHead_new Rotate____________________")]
    public Transform HeadSpider_CopyNew;
    public Transform HeadSpider_CopyNew_Child;
    public Transform HeadSpider_Child;
    public Transform Nose;
    public Vector3 Nose_NewPose;
    public Transform Uho1;
    public Transform Uho2;
    public Transform Glaz1;
    public Transform Glaz2;
    public Vector3 Uho_NewScale;
    /// <summary>
    /// True for 1 s during a body turn.
    /// </summary>
    public bool BodyRotate;
    private Vector3 BodyRotate_Cash;
    /// <summary>
    /// Direction of the body turn, +1 or −1.
    /// </summary>
    public float BodyRotate_Orient;
    /// <summary>
    /// Strength of the body turn, easing from 0 toward BodyRotate_Orient at rate 1.
    /// </summary>
    private float BodyRotate_Power;
    [Header("  VFX  ________________________________________________________")]
    public GameObject LightGlitch;
    public GameObject Snow;
    private MeshRenderer SnowRenderer;
    private Color Snow_Color;
    private Vector3 SnowSize;
    public GameObject[] Effect_GO;
    public ParticleSystem Svarka;
    public AudioSource SvarkaSound;
    public AudioClip[] SvarkaSoundClip;
    private int SvarkaSoundID;
    public Animator[] ChainAnimator;
    public GameObject[] Effect_GO_Unical;
    public AudioSource DeadSound;
    public bool RandomAlert_On;
    public TrailRenderer[] _Trail;
    [Header("   Damage  Vectors________________________________________________________")]
    public int TorsVar_XYZ;
    /// <summary>
    /// Set on a hit and decayed in Update. Damage_Impulse_Head follows it and drives the recoil
    /// bends.
    /// </summary>
    public float Damage_Impulse;
    public float Damage_Impulse_Head;
    public float Dam_Head_Vector;
    public float Dam_Body_Vector;
    /// <summary>
    /// Head and body recoil weights, chosen by the hit zone.
    /// </summary>
    private float Dam_Head_Pow;
    private float Dam_Body_Pow;
    /// <summary>
    /// Deformation roll, 0..24 per hit.
    /// </summary>
    private int Nose_Deform;
    public bool NoseDeform_bool;
    public bool UhoDeform_bool;
    public bool Uho2Deform_bool;
    public bool Glaz1Deform_bool;
    public bool Glaz2Deform_bool;
    /// <summary>
    /// Weapon id. Ids 0..2 allow eye deformation on head hits; id 0 also allows nose and ear
    /// deformation.
    /// </summary>
    public int Gun_ID;
    public GameObject Ballon1_Particle;
    public GameObject Ballon2_Particle;
    public GameObject Radiation;
    [Header("Yees Kid_______________________________")]
    public GameObject Eye1;
    public GameObject Eye2;
    /// <summary>
    /// Eye roll, 0..5.
    /// </summary>
    private int Eye_DamageID;
    public GameObject Eye_SCPKid;
    public Rigidbody Eye_SCPKid_Rigid;
    public GameObject KidGlazaFreeze;
    [Header(" ________________________________")]
    public bool Konechnost_Off_Fact;
    public bool Konechnost_Off_Random;
    /// <summary>
    /// Limb removal roll, 0..2, made in Start. 1 or 2 scales the limb.
    /// </summary>
    private int Konechnost_Off_Rand;
    public Transform Konechnost_Off;
    [Header("  Attack  ________________________________________________________")]
    public bool Can_ChainAttack;
    public bool DebugMode;
    /// <summary>
    /// Animator bool names for the attack states. At least three entries are read, four with
    /// Can_ChainAttack.
    /// </summary>
    public string[] AttackAnim_state;
    /// <summary>
    /// Attack roll. The value 10 marks the foot attack.
    /// </summary>
    private int AttackAnim_ID;
    /// <summary>
    /// True during an attack and its random pause. It blocks new attacks, dodges, jumps and throws.
    /// </summary>
    private bool Attack_Pause;
    /// <summary>
    /// Extra pause after an attack: 0..2 s, or 1 s when Attack_Alwaise is set.
    /// </summary>
    private float AttackPause_Time;
    /// <summary>
    /// True for the first 0.5 s of an attack whose animation bool is set. During that time the bot
    /// turns toward Target.
    /// </summary>
    private bool FastRot;
    public Transform HandTarget;
    public SphereCollider Hand_AttackTrigger;
    /// <summary>
    /// Helper made in Start. During a fatality it follows HandTarget, lowered by
    /// Fatality_Target_Offset.
    /// </summary>
    private Transform HandTarget_Cash;
    private Vector3 HandTarget_Cash_Vector;
    /// <summary>
    /// Alternates between the two foot attack triggers.
    /// </summary>
    private bool Attack_Foot_Var;
    /// <summary>
    /// Blocks attacks for 1 s after each hit.
    /// </summary>
    public bool PauseAttack;
    [Header(" _________")]
    public bool CanFatality;
    public float Fatality_Target_Offset;
    public Transform Fatality_Hand;
    private int Fatality_ID;
    [Header(" Zahvat_________")]
    public bool MuravZahvatTimer;
    /// <summary>
    /// True for 1.5 s after an attack animation, a stun ending or a release. It blocks the grab
    /// roll.
    /// </summary>
    public bool Can_Zahvat_PauzeSmall;
    /// <summary>
    /// Enables the grab roll in AttackFunc.
    /// </summary>
    public bool Can_Zahvat;
    /// <summary>
    /// Grabs on the first successful roll.
    /// </summary>
    public bool Zahvat_Hard_FromMuravey;
    public bool Zahvat_Limit;
    public Transform Zahvat_TargetDist;
    [Header("_________")]
    public bool Zahvat;
    private Vector3 ZahvatCashPose;
    public Transform Zahvat_Hand;
    public Transform Zahvat_Look;
    /// <summary>
    /// Seconds since the grab started.
    /// </summary>
    private float ZahvatTimer;
    private int Zahvat_ID;
    /// <summary>
    /// Set once the danger scream has played, so it plays once per grab.
    /// </summary>
    private bool ZahvatDorvenoScreamDanger;
    /// <summary>
    /// Counts every in-range attack toward the grab instead of rolling. Cleared after that grab.
    /// </summary>
    public bool Zahvat_Absolute;
    [Header("  OtherMaterial ________________________________________________________")]
    public int Other_Material_ID;
    public Material Other_Material;
    public Material Other_Material2;
    public Material Other_Material3;
    [Header(" Variants Bot _______ ")]
    public int Variants_Bot;
    public GameObject[] Variants_Bot_GO;
    public Color Color_Flick_Light;
    public GameObject NewFace;
    public bool DangerMusicCan;
    /// <summary>
    /// Enables the enemy health bar updates.
    /// </summary>
    public bool ShkalaMode;
    public TextMesh TextLife;
    /// <summary>
    /// Death path: 0 ragdoll, 1 scripted special death, 2 scene kill.
    /// </summary>
    public int Dead_Var;
    /// <summary>
    /// Blocks all scripted rotation.
    /// </summary>
    public bool MuravRotFreeze;
    /// <summary>
    /// Turns on the damage shader level.
    /// </summary>
    public bool MaterialForDamage_Control;
    public Material[] MaterialForDamage;
    /// <summary>
    /// Set after the first MaterialFromDamage call.
    /// </summary>
    public bool FirstDamage;
    /// <summary>
    /// Damage level from 0 to 1, written to every damage material.
    /// </summary>
    public float DamageLevelMat;
    /// <summary>
    /// Turns the eye glow off in Awake and on death.
    /// </summary>
    public bool GlazaOff;
    /// <summary>
    /// Scratch vector for the Ballon damage calls.
    /// </summary>
    private Vector3 CategoryGroupCash;
    public GameObject[] BloodDecal;
    public ParticleSystem BloodParticle;
    public ParticleSystem ParticleSmoke;
    public bool DetailParticleOn;
    public ParticleSystem DetailParticle;
    /// <summary>
    /// Small decals spawned so far.
    /// </summary>
    private int Number_Of_Small_Decal;
    [Header("Timer Stopping__________________________________________")]
    public float Timer_Stopping;
    [Header("Step SoundRaycast__________________________________________")]
    public Transform StepCategory_Raycast;
    private RaycastHit hit_StepCategory;
    public LayerMask StepCategory_Mask;
    public bool StepDust_Can;
    public ParticleSystem StepDust1;
    public ParticleSystem StepDust2;
    public ParticleSystem StepDust3;
    /// <summary>
    /// Cached waits that coroutines reuse, so a yield does not allocate a new object each time.
    /// </summary>
    private readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);
    private readonly WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);
    private readonly WaitForSeconds wfs_2 = new WaitForSeconds(2f);
    private readonly WaitForSeconds wfs_3 = new WaitForSeconds(3f);
    private readonly WaitForSeconds wfs_4 = new WaitForSeconds(4f);
    private readonly WaitForSeconds wfs_0 = new WaitForSeconds(0f);
    private readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
    private readonly WaitForSeconds wfs_15 = new WaitForSeconds(1.5f);

    /// <summary>
    /// Rebuilds the player links from the scene object named Scene_Loaded: Player_Controller,
    /// KeyManager, Target, TargetDorveno and the camera. If any link in the chain is missing it
    /// returns and keeps the old values; Update calls it again about every 0.5 s while Target is
    /// missing.
    /// </summary>
    public void Find_GO()
    {
      // GameObject.Find returns null when nothing has that name, and Unity's bool conversion turns
      // that into false.
      if ((bool) UnityEngine.GameObject.Find("Scene_Loaded"))
        this.Scene_Loaded = UnityEngine.GameObject.Find("Scene_Loaded").GetComponent<SceneLoaded>();
      // A reference from an earlier successful lookup survives here even when the scene object can
      // no longer be found.
      if (!(this.Scene_Loaded) || !(this.Scene_Loaded.Menu_Script) || !(this.Scene_Loaded.Menu_Script.Player_Controller))
        return;
      this.Player_Controller = this.Scene_Loaded.Menu_Script.Player_Controller;
      this.KeyManager = this.Player_Controller.KeyManager;
      this.Target = this.Player_Controller.gameObject.transform;
      this.TargetDorveno = this.Player_Controller.gameObject.transform;
            this.Target_HeadPlayer = this.Player_Controller.PlayerCamera_TR;
    }

    /// <summary>
    /// Narrower lookup that refreshes only Player_Controller and TargetDorveno. Update uses it
    /// while TargetDorveno is missing.
    /// </summary>
    public void Find_TargetDorveno()
    {
      if (!(bool) UnityEngine.GameObject.Find("Scene_Loaded"))
        return;
      this.Scene_Loaded = UnityEngine.GameObject.Find("Scene_Loaded").GetComponent<SceneLoaded>();
      if (!(this.Scene_Loaded.Menu_Script) || !(this.Scene_Loaded.Menu_Script.Player_Controller))
        return;
      this.Player_Controller = this.Scene_Loaded.Menu_Script.Player_Controller;
      this.TargetDorveno = this.Player_Controller.gameObject.transform;
    }

    /// <summary>
    /// Sets the glow on the second damage material to 15, the opposite of the 0 written in Awake
    /// and Dead when GlazaOff is set.
    /// </summary>
    public void GlazaOnTeacher() => this.MaterialForDamage[1].SetFloat("_EmissionPower_Add", 15f);

    /// <summary>
    /// Creates the wander marker as a separate, unparented scene object named after this bot, so it
    /// stays where it is placed while the bot moves. It then resets the eye glow and the damage
    /// shader level.
    /// </summary>
    private void Awake()
    {
      GameObject gameObject = new GameObject("TargetRandom - " + this.gameObject.name);
      this.TargetRandom = gameObject.transform;
      if (this.GlazaOff)
        this.MaterialForDamage[1].SetFloat("_EmissionPower_Add", 0.0f);
      if (!this.MaterialForDamage_Control)
        return;
      this.DamageLevelMat = 0.0f;
      foreach (Material material in this.MaterialForDamage)
        material.SetFloat("_DamageLevel", 0.0f);
    }

    /// <summary>
    /// One-time setup after Awake and the first OnEnable. It links the player from Target, caches
    /// agent values, builds helper transforms and applies random variation. The agent is fetched
    /// before stoppingDistance and speed are cached, because both caches come from it.
    /// </summary>
    private void Start()
    {
      this.factSpeed = 0.0f;
      this.factSpeed_cash = 0.0f;
      this.distance = 10f;
      this.anim.SetFloat("Walk_Speed", 0.0f);
      if (this.Target)
      {
        this.Player_Controller = this.Target.gameObject.GetComponent<PlayerController>();
        if (this.Player_Controller)
        {
          this.Target_HeadPlayer = this.Player_Controller.PlayerCamera_TR;
          this.TargetDorveno = this.Player_Controller.gameObject.transform;
          this.KeyManager = this.Player_Controller.KeyManager;
        }
      }
      // Half of the damage power sets the decay rates of the damage recoil in Update.
      this.DamageAnim_Power_Half = this.DamageAnim_Power / 2f;
      this.navAgent = this.gameObject.GetComponent<NavMeshAgent>();
      this.stopping_Distance_Cash = this.navAgent.stoppingDistance;
      this.factSpeed_cash = 0.0f;
      this.factSpeed = 0.0f;
      this.WalkSpeed_Agent = this.navAgent.speed;
      if (this.FootIK)
        this.Leg_NormDist = Vector3.Distance(this.Ray_L.position, this.Leg_Norm.position);
      // The torso marker is placed at Tors_Root and then moved under Tors_Root's parent (or
      // Tors_Root_ForMarker). It keeps that position, but the rotation LateUpdate writes to
      // Tors_Root does not carry into the marker that angle is read from.
      GameObject torsRootMark = new GameObject("TorsRoot_Mark");
      this.Tors_Root_Maker = torsRootMark.transform;
      this.Tors_Root_Maker.parent = this.Tors_Root;
      this.Tors_Root_Maker.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
      this.Tors_Root_Maker.parent = this.Tors_Root.parent;
      if (this.Tors_Root_ForMarker)
        this.Tors_Root_Maker.parent = this.Tors_Root_ForMarker;
      // The hand helper sits at local zero under HandTarget's parent. Update moves it during a
      // fatality.
      if (this.HandTarget)
      {
        GameObject handTargetCash = new GameObject("HandTarget_Cash");
        this.HandTarget_Cash = handTargetCash.transform;
        this.HandTarget_Cash.parent = this.HandTarget.parent;
        this.HandTarget_Cash.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
      }
      // A copy of the head's parent, position and rotation.
      if (this.HeadSpider)
      {
        this.HeadSpider_Copy_GO = new GameObject("HeadSpider_Copy");
        this.HeadSpider_Copy = this.HeadSpider_Copy_GO.transform;
                this.HeadSpider_Copy.transform.parent = this.HeadSpider.transform.parent;
                this.HeadSpider_Copy.transform.position = this.HeadSpider.position;
                this.HeadSpider_Copy.transform.eulerAngles = this.HeadSpider.eulerAngles;
      }
      // Child of LookRaycas_TR at local zero. UpdateFX turns it toward the camera before each
      // raycast, so the ray starts at LookRaycas_TR and points at the player.
      GameObject lookRaycastInst = new GameObject("LookRaycas_TR_Inst");
      this.LookRaycas_TR_Inst = lookRaycastInst.transform;
      this.LookRaycas_TR_Inst.parent = this.LookRaycas_TR;
      this.LookRaycas_TR_Inst.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
      // The ragdoll is given this controller and agent before any death can use them.
      this.EnemyRagdoll.BuratinoController = this.gameObject.GetComponent<Buratino_Controller>();
      this.EnemyRagdoll.navAgent = this.navAgent;
      this.WalkSpeed_Base = this.WalkSpeed_Base_Main + UnityEngine.Random.Range(-0.1f, 0.2f);
      // A roll of 1 or 2 out of 0..2 makes LateUpdate scale the limb, a 2 in 3 chance, unless
      // freeze mode protects it.
      if (this.Konechnost_Off_Random && !this.FreezeMode_ForKonechnost)
        this.Konechnost_Off_Rand = UnityEngine.Random.Range(0, 3);
      // CanRun_ID 2 (1 in 3 when RandomRun is set) makes RunOn ignore this bot until Agression_On
      // or Spontann_Run_Func resets it to 0.
      this.CanRun_ID = !this.RandomRun ? 0 : UnityEngine.Random.Range(0, 3);
      this.Life += (float) UnityEngine.Random.Range(0, 3);
      this.NavMesh_Angular = this.navAgent.angularSpeed;
      // The snow effect starts with alpha 0; its active state is left as it is.
      if (this.Snow)
      {
        this.SnowRenderer = this.Snow.GetComponent<MeshRenderer>();
        this.Snow_Color = this.SnowRenderer.material.GetColor("_Color");
        this.SnowSize = this.Snow.transform.localScale;
        this.Snow_Alpha = 0.0f;
      }
      // For dual throws, a second thrown object is cloned under the same parent with the same
      // local pose and kept inactive until Shoot_Trash_Take(1).
      if (!this.Twoo_Knife)
        return;
      this.Shoot_Trash_GO_2 = UnityEngine.Object.Instantiate<GameObject>(this.Shoot_Trash_GO, this.Shoot_Trash_GO.transform.position, Quaternion.identity);
      this.Shoot_Trash_GO_2.transform.parent = this.Shoot_Trash_GO.transform.parent;
      this.Shoot_Trash_GO_2.transform.localPosition = this.Shoot_Trash_GO.transform.localPosition;
      this.Shoot_Trash_GO_2.transform.localEulerAngles = this.Shoot_Trash_GO.transform.localEulerAngles;
      this.Shoot_Trash_GO_2.SetActive(false);
    }

    public void WalkSpeed_BaseSet() => this.WalkSpeed_Base = this.WalkSpeed_Base_Main + UnityEngine.Random.Range(-0.1f, 0.2f);

    /// <summary>
    /// Runs on every enable, and before Start on the first one. It resets speed and distance
    /// values, disables the servo look for 0.5 s, schedules the model and material swaps, and
    /// starts the throw lockout, the speed jitter and the optional grab block.
    /// </summary>
    private void OnEnable()
    {
      // 50 keeps Heart_Or_Not's short-range checks (3.5 and 6 units) quiet until CheckDist
      // measures the real distance.
      this.Dist_To_Dorveno = 50f;
      if (this.ServoLookAt)
        this.ServoLookAt.enabled = false;
      this.BodyRotate = false;
      // Both model variants force material set 2 and swap to model 1 after 0.6 s; variant 2 also
      // shows NewFace.
      if (this.Variants_Bot == 1)
      {
        this.Other_Material_ID = 2;
        this.StartCoroutine(this.Change_Variants_Bot(1));
      }
      if (this.Variants_Bot == 2)
      {
        this.Other_Material_ID = 2;
        this.NewFace.SetActive(true);
        this.StartCoroutine(this.Change_Variants_Bot(1));
      }
      if (this.Other_Material && this.Other_Material_ID == 1)
        this.StartCoroutine(this.Other_Material_Set(1));
      if (this.Other_Material2 && this.Other_Material_ID == 2)
        this.StartCoroutine(this.Other_Material_Set(2));
      // Explosion damage is computed from this snapshot, so later Life changes do not change the
      // damage fractions.
      this.Life_Ref = this.Life;
      this.factSpeed = 1f;
      this.factSpeed_cash = 1f;
      this.StartCoroutine(this.Shoot_Trash_Can_Corut());
      this.StartCoroutine(this.WalkSpeed_BaseSet_Corut());
      if (this.FreezeMode)
        this.StartCoroutine(this.NavMesh_Correction());
      if (!this.MuravZahvatTimer)
        return;
      this.StartCoroutine(this.CanZahvatPause());
    }

    /// <summary>
    /// Blocks the grab roll for 1.5 s. Overlapping runs are not merged, so the first one to finish
    /// clears the flag.
    /// </summary>
    private IEnumerator Can_Zahvat_PauzeSmall_Func()
    {
      this.Can_Zahvat_PauzeSmall = true;
      yield return this.wfs_15;
      this.Can_Zahvat_PauzeSmall = false;
    }

    /// <summary>
    /// Blocks all grabs for 7 s.
    /// </summary>
    private IEnumerator CanZahvatPause()
    {
      this.Can_Zahvat_Global = false;
            yield return new WaitForSeconds(7f);
      this.Can_Zahvat_Global = true;
    }

    /// <summary>
    /// After 0.5 s it re-enables the servo look that OnEnable turned off; after 0.5 s more it
    /// rerolls the speed jitter and refreshes the life text.
    /// </summary>
    private IEnumerator WalkSpeed_BaseSet_Corut()
    {
      yield return this.wfs_05;
      if (this.ServoLookAt)
        this.ServoLookAt.enabled = true;
      yield return this.wfs_05;
      this.WalkSpeed_BaseSet();
      this.TextLife_Set();
    }

    /// <summary>
    /// Blocks throws for 4 s after an enable.
    /// </summary>
    private IEnumerator Shoot_Trash_Can_Corut()
    {
      this.Shoot_Trash_Can = false;
      yield return this.wfs_4;
      this.Shoot_Trash_Can = true;
    }

    /// <summary>
    /// Sets the sharedMaterial of every skinned mesh the ragdoll lists to material 1, 2 or 3. Any
    /// other ID changes nothing.
    /// </summary>
    public void ChangeMat(int ID)
    {
      foreach (Component component in this.EnemyRagdoll.SkinMesh)
      {
        if (ID == 1)
          component.GetComponent<SkinnedMeshRenderer>().sharedMaterial = this.Other_Material;
        if (ID == 2)
          component.GetComponent<SkinnedMeshRenderer>().sharedMaterial = this.Other_Material2;
        if (ID == 3)
          component.GetComponent<SkinnedMeshRenderer>().sharedMaterial = this.Other_Material3;
      }
    }

    /// <summary>
    /// After 0.6 s it hides model 0 and shows model ID. ID 1 also tints the glitch light.
    /// </summary>
    private IEnumerator Change_Variants_Bot(int ID)
    {
      yield return new WaitForSeconds(0.6f);
      this.Variants_Bot_GO[0].SetActive(false);
      this.Variants_Bot_GO[ID].SetActive(true);
      if (ID == 1)
        this.LightGlitch.GetComponent<Light>().color = this.Color_Flick_Light;
    }

    /// <summary>
    /// Applies the material set after 1 s.
    /// </summary>
    private IEnumerator Other_Material_Set(int ID)
    {
      yield return new WaitForSeconds(1f);
      this.ChangeMat(ID);
    }

    /// <summary>
    /// Switches to permanent pursuit. CanRun_ID 0 lets RunOn pass its permission check,
    /// Attack_Alwaise fixes the attack pause at 1 s, and running starts at once.
    /// </summary>
    public void Agression_On()
    {
      this.CanRunGlobal = true;
      this.RandomRun = false;
      this.CanRun_ID = 0;
      this.Attack_Alwaise = true;
      this.RunOn();
    }

    /// <summary>
    /// A heard jump within 3.5 units starts a chase with an alert. Farther away it only stops
    /// wandering and forces the sight flags, which also makes BotHear ignore further sounds until
    /// sight lapses.
    /// </summary>
    public void HearJump_Func()
    {
      if ((double) this.Dist_To_Dorveno <= 3.5)
        this.Agression_Start();
      this.RandomTarget = false;
      this.LookRaycast_Cash = true;
      this.LookRaycast = true;
    }

    /// <summary>
    /// Hearing check, run from UpdateFX and only while wandering. Three sources: a player jump
    /// within 6 units, a loud sound, and fast player movement (speed at least 1.8) within
    /// HeartSmallWalk_dist.
    /// </summary>
    public void Heart_Or_Not()
    {
      if (!this.Player_Controller || !this.RandomTarget)
        return;
      if (this.HearJump && this.Player_Controller.JumpState_forBot && (double) this.Dist_To_Dorveno <= 6.0)
        this.HearJump_Func();
      if (this.Player_Controller.High_Sound)
      {
        // Any loud sound starts a search, wherever it is. Only sounds within HeartDistance also
        // move the wander point to the player.
        this.Finding_Dorveno();
        if ((double) Vector3.Distance(this.transform.position, this.Player_Controller.High_Sound_Pose) <= (double) this.HeartDistance)
          this.BotHear(this.Player_Controller.High_Sound_Pose);
      }
      if ((double) this.Player_Controller.FactPlayerSpeed < 1.8000000715255737 || (double) this.Dist_To_Dorveno > (double) this.HeartSmallWalk_dist)
        return;
      this.BotHear(this.Player_Controller.PlayerTR.position);
    }

    /// <summary>
    /// Clears both sight flags so the next BotHear call is not ignored.
    /// </summary>
    public void BotHearReady()
    {
      this.LookRaycast_Cash = false;
      this.LookRaycast = false;
    }

    /// <summary>
    /// Sends the bot running to the player's position plus 0.2 up; the argument is not used. It is
    /// ignored while either sight flag is set. The 30 s wander delay keeps the point, and clearing
    /// High_Sound consumes the sound.
    /// </summary>
    public void BotHear(Vector3 TargetTransform)
    {
      if (this.LookRaycast_Cash || this.LookRaycast)
        return;
      this.RandomTarget = true;
      this.RandomTransformSet_Timer = 30f;
      this.TargetRandom.position = new Vector3(this.Player_Controller.gameObject.transform.position.x, this.Player_Controller.gameObject.transform.position.y+0.2f, this.Player_Controller.gameObject.transform.position.z);
      this.RunOn();
      this.Player_Controller.High_Sound = false;
    }

    /// <summary>
    /// Same as BotHear but walking, and with no sight check.
    /// </summary>
    public void BotHear_Walk(Vector3 TargetTransform)
    {
      this.RandomTarget = true;
      this.RandomTransformSet_Timer = 30f;
      this.TargetRandom.position = new Vector3(this.Player_Controller.gameObject.transform.position.x, this.Player_Controller.gameObject.transform.position.y+0.2f, this.Player_Controller.gameObject.transform.position.z);
      this.Player_Controller.High_Sound = false;
    }

    /// <summary>
    /// Sends the bot running to the given position. It does not depend on the sight flags or on
    /// Player_Controller; it needs only the wander marker.
    /// </summary>
    public void BotHear_OtherSound(Vector3 TargetTransform)
    {
      if (!this.TargetRandom)
        return;
      this.RandomTarget = true;
      this.RandomTransformSet_Timer = 30f;
      this.TargetRandom.position = TargetTransform;
      this.RunOn();
      if (!this.Player_Controller)
        return;
      this.Player_Controller.High_Sound = false;
    }

    /// <summary>
    /// A sound within 20 units is followed only while wandering and not seeing the player.
    /// </summary>
    public void CheckHeartSnowBall(Vector3 Pose)
    {
      if ((double) Vector3.Distance(this.transform.position, Pose) > 20.0 || this.LookRaycast || !this.RandomTarget)
        return;
      this.BotHear_OtherSound(Pose);
    }

    /// <summary>
    /// Moves the wander point and then forces both sight flags and Run, so the next Update switches
    /// the bot to chasing.
    /// </summary>
    public void Fast_Chase(Vector3 TargetTransform)
    {
      this.BotHear_OtherSound(TargetTransform);
      this.LookRaycast = true;
      this.LookRaycast_Cash = true;
      this.Run = true;
    }

    /// <summary>
    /// Next wander delay grows with the distance to the last point: at 10 units it is 14..17 s.
    /// </summary>
    private void RandomTransform_Timer_Func() => this.RandomTransformSet_Timer = UnityEngine.Random.Range(4f + this.distanceToTarget, 7f + this.distanceToTarget);

    /// <summary>
    /// Called on each 0.1 s tick. The timer turns ten calls into one roll per second. A jump needs
    /// roll 1, a distance of 5..10, raw sight and no stop, throw, attack pause, grab or hard target
    /// mode. AnimStart still needs a clear sphere cast.
    /// </summary>
    public void Jump_to_Player_Check()
    {
      this.Jump_to_Player_Timer -= 0.1f;
      if ((double) this.Jump_to_Player_Timer > 0.0)
        return;
      this.Jump_to_Player_ID = (float) UnityEngine.Random.Range(0, this.Jump_to_Player_Random);
      if ((double) this.Jump_to_Player_ID == 1.0 && !this.RandomStop_Fact && !this.Jump_to_Player_Act && this.Jump_to_Player_Can && !this.Shoot_Trash_State && (double) this.distance >= 5.0 && (double) this.distance <= 10.0 && this.LookRaycast_Cash && !this.Attack_Pause && !this.Zahvat && !this.Hard_Target_Mode)
        this.Jump_to_Player_Act_AnimStart();
      this.Jump_to_Player_Timer = 1f;
    }

    /// <summary>
    /// Timed jump: after a 0.3 s windup the agent is disabled for 0.6 s while Update pulls the bot
    /// to the landing point. Jumps are blocked for a further 3 s.
    /// </summary>
    private IEnumerator Jump_to_Player_Act_Corut()
    {
      Buratino_Controller buratinoController = this;
      buratinoController.anim.SetTrigger("Robot_Jump");
      buratinoController.Jump_to_Player_Act = true;
      buratinoController.Jump_to_Player_Can = false;
      yield return new WaitForSeconds(0.3f);
      buratinoController.Jump_to_Player_Act_Lerp = true;
      buratinoController.navAgent.enabled = false;
      buratinoController.Player_Pose_Cash = buratinoController.Player_Controller.FootPoint.position;
            buratinoController.Player_Pose_Cash.y -= 0.2f;
      yield return new WaitForSeconds(0.6f);
      buratinoController.Jump_to_Player_Act = false;
      buratinoController.Jump_to_Player_Act_Lerp = false;
      buratinoController.navAgent.enabled = true;
      yield return buratinoController.wfs_3;
      buratinoController.Jump_to_Player_Can = true;
    }

    /// <summary>
    /// Confirms the jump with a radius-1 sphere cast toward the camera, up to LookTarget_dist. It
    /// proceeds only if the first hit is Target or a collider tagged Player_Prop or Subject. It
    /// then plays the jump, stops walking and caches the landing point.
    /// </summary>
    public void Jump_to_Player_Act_AnimStart()
    {
      if (this.Target)
                this.Jump_Raycast.LookAt(this.Target_HeadPlayer);
      if (!Physics.SphereCast(this.Jump_Raycast.position, 1f, this.Jump_Raycast.TransformDirection(Vector3.forward), out this.hit_Jump_Raycast, this.LookTarget_dist, (int) this.LookRay_Mask))
        return;
      this.LookTargetTR = this.hit_Jump_Raycast.collider.transform;
      if (!(this.LookTargetTR == this.Target) && !this.hit_Jump_Raycast.collider.CompareTag("Player_Prop") && !this.hit_Jump_Raycast.collider.CompareTag("Subject"))
        return;
      this.anim.SetTrigger("Robot_Jump");
      // Walking stays stopped until the leap coroutine resets this to 1, or until Update's 6 s
      // fallback does.
      this.speedWalk_stop_no = 0.0f;
      this.Player_Pose_Cash = this.Player_Controller.FootPoint.position;
      this.Player_Pose_Cash.y -= 0.2f;
    }

    public void Jump_to_Player_Act_FromEvent() => this.StartCoroutine(this.Jump_to_Player_Act_Corut_FromEvent());

    /// <summary>
    /// Leap for 0.9 s with the agent disabled. It restores walking and blocks further jumps for 3
    /// s.
    /// </summary>
    private IEnumerator Jump_to_Player_Act_Corut_FromEvent()
    {
      this.Jump_to_Player_Act = true;
      this.Jump_to_Player_Can = false;
      this.Jump_to_Player_Act_Lerp = true;
      this.navAgent.enabled = false;
      yield return new WaitForSeconds(0.9f);
      this.Jump_to_Player_Act = false;
      this.Jump_to_Player_Act_Lerp = false;
      this.navAgent.enabled = true;
      this.speedWalk_stop_no = 1f;
      yield return this.wfs_3;
      this.Jump_to_Player_Can = true;
    }

    /// <summary>
    /// Called on each 0.1 s tick while throws are enabled. It needs 6..13 units, raw sight, no run
    /// and no jump. The timer makes one roll per second, and only roll 0 out of
    /// Shoot_Trash_RandomMax starts a throw.
    /// </summary>
    public void Shoot_Trash_Check()
    {
      if (this.Shoot_Trash_Start || !this.Shoot_Trash_Can || this.Jump_to_Player_Act || this.Jump_to_Player_Act_Lerp || (double) this.distance < (double) this.Shoot_Trash_Distant || (double) this.distance > 13.0 || this.Run || !this.LookRaycast_Cash)
        return;
      this.Shoot_Trash_Timer -= 0.1f;
      if ((double) this.Shoot_Trash_Timer > 0.0)
        return;
      this.Shoot_Trash_ID = UnityEngine.Random.Range(0, this.Shoot_Trash_RandomMax);
      if (this.Shoot_Trash_ID == 0 && !this.Jump_to_Player_Act && !this.Attack_Pause && !this.Zahvat && !this.Jump_to_Player_Act_Lerp)
        this.StartCoroutine(this.Shoot_Trash_Act());
      this.Shoot_Trash_Timer = 1f;
    }

    /// <summary>
    /// Throw cycle: stop, play the single or dual throw animation, and face Target for 2 s. Then
    /// wait Shoot_Trash_Timeout (5 s) before hiding the thrown objects and allowing the next throw,
    /// about 7 s in all.
    /// </summary>
    private IEnumerator Shoot_Trash_Act()
    {
      this.RandomStop_Fact = true;
      this.Shoot_Trash_Start = true;
      this.speedWalk_stop_no = 0.0f;
      this.Twoo_Knife_Random = 0;
      // Dual throws are possible only with Twoo_Knife, at 50%.
      if (this.Twoo_Knife)
        this.Twoo_Knife_Random = UnityEngine.Random.Range(0, 2);
      if (this.Twoo_Knife_Random == 0)
        this.anim.SetTrigger("Shoot_Trash");
      else
        this.anim.SetTrigger("Shoot_Trash_Dual");
      this.Shoot_Trash_State = true;
      yield return this.wfs_2;
      this.speedWalk_stop_no = 1f;
      this.RandomStop_Fact = false;
      this.Shoot_Trash_State = false;
      yield return new WaitForSeconds(this.Shoot_Trash_Timeout);
      this.Shoot_Trash_GO.SetActive(false);
      if (this.Shoot_Trash_GO_2)
        this.Shoot_Trash_GO_2.SetActive(false);
      this.Shoot_Trash_Start = false;
    }

    /// <summary>
    /// Attaches thrown object 0 or 1 to its hand at local zero, with gravity off and kinematic on,
    /// so it follows the animated hand. Its sphere and box colliders are switched on if present.
    /// </summary>
    public void Shoot_Trash_Take(int ID)
    {
      if (ID == 0)
      {
        this.Shoot_Trash_GO.transform.parent = this.Shoot_Trash_Hand;
        this.Shoot_Trash_GO.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        this.Shoot_Trash_GO.SetActive(true);
        this.Shoot_Trash_GO.GetComponent<Rigidbody>().ResetInertiaTensor();
        this.Shoot_Trash_GO.GetComponent<Rigidbody>().useGravity = false;
        this.Shoot_Trash_GO.GetComponent<Rigidbody>().isKinematic = true;
        SphereCollider sphereComponent;
        if (this.Shoot_Trash_GO.TryGetComponent<SphereCollider>(out sphereComponent))
          sphereComponent.enabled = true;
        BoxCollider boxComponent;
        if (this.Shoot_Trash_GO.TryGetComponent<BoxCollider>(out boxComponent))
          boxComponent.enabled = true;
      }
      if (ID != 1)
        return;
      this.Shoot_Trash_GO_2.transform.parent = this.Shoot_Trash_Hand2;
      this.Shoot_Trash_GO_2.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
      this.Shoot_Trash_GO_2.SetActive(true);
      this.Shoot_Trash_GO_2.GetComponent<Rigidbody>().ResetInertiaTensor();
      this.Shoot_Trash_GO_2.GetComponent<Rigidbody>().useGravity = false;
      this.Shoot_Trash_GO_2.GetComponent<Rigidbody>().isKinematic = true;
      SphereCollider sphereComponent1;
      if (this.Shoot_Trash_GO_2.TryGetComponent<SphereCollider>(out sphereComponent1))
        sphereComponent1.enabled = true;
      BoxCollider boxComponent1;
      if (!this.Shoot_Trash_GO_2.TryGetComponent<BoxCollider>(out boxComponent1))
        return;
      boxComponent1.enabled = true;
    }

    /// <summary>
    /// Releases object 0 or 1. It detaches it, turns on physics, aims it at the camera plus
    /// Trash_direction_Poseoffset, and adds an impulse along the unnormalized vector to the camera.
    /// The wind sound comes from the first object's Shoot_Trash_Trigger for either ID.
    /// </summary>
    public void Shoot_Trash_Rigid(int ID)
    {
      if (ID == 0)
      {
        this.Shoot_Trash_GO.transform.parent = (Transform) null;
        this.Shoot_Trash_GO.GetComponent<Rigidbody>().useGravity = true;
        this.Shoot_Trash_GO.GetComponent<Rigidbody>().isKinematic = false;
                this.Trash_direction = this.Target_HeadPlayer.position - this.Shoot_Trash_GO.transform.position;
                Quaternion quaternion = Quaternion.LookRotation(this.Target_HeadPlayer.position - this.Shoot_Trash_GO.transform.position);
        this.Shoot_Trash_GO.transform.rotation = quaternion;
        this.Trash_direction_Pose = this.Shoot_Trash_GO.transform.eulerAngles;
        this.Trash_direction_Pose += this.Trash_direction_Poseoffset;
        this.Shoot_Trash_GO.transform.eulerAngles = this.Trash_direction_Pose;
        this.Shoot_Trash_GO.GetComponent<Rigidbody>().AddForce(this.Trash_direction * 5f * this.Shoot_Trash_Power, ForceMode.Impulse);
      }
      if (ID == 1)
      {
        this.Shoot_Trash_GO_2.transform.parent = (Transform) null;
        this.Shoot_Trash_GO_2.GetComponent<Rigidbody>().useGravity = true;
        this.Shoot_Trash_GO_2.GetComponent<Rigidbody>().isKinematic = false;
                this.Trash_direction = this.Target_HeadPlayer.position - this.Shoot_Trash_GO_2.transform.position;
                Quaternion quaternion = Quaternion.LookRotation(this.Target_HeadPlayer.position - this.Shoot_Trash_GO_2.transform.position);
        this.Shoot_Trash_GO_2.transform.rotation = quaternion;
        this.Trash_direction_Pose = this.Shoot_Trash_GO_2.transform.eulerAngles;
        this.Trash_direction_Pose += this.Trash_direction_Poseoffset;
        this.Shoot_Trash_GO_2.transform.eulerAngles = this.Trash_direction_Pose;
        this.Shoot_Trash_GO_2.GetComponent<Rigidbody>().AddForce(this.Trash_direction * 5f * this.Shoot_Trash_Power, ForceMode.Impulse);
      }
      if (!this.Shoot_Trash_GO.GetComponent<Shoot_Trash_Trigger>().SoundWind)
        return;
      this.Shoot_Trash_GO.GetComponent<Shoot_Trash_Trigger>().SoundWind.Play();
    }

    /// <summary>
    /// Puts the first thrown object at the hand, then detaches it in place, still kinematic, aimed
    /// at the camera plus the euler offset. It stays hanging there until physics is turned on.
    /// </summary>
    public void KnifeRotat()
    {
      this.Shoot_Trash_GO.transform.parent = this.Shoot_Trash_Hand;
      this.Shoot_Trash_GO.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
      this.Shoot_Trash_GO.GetComponent<Rigidbody>().useGravity = false;
      this.Shoot_Trash_GO.GetComponent<Rigidbody>().isKinematic = true;
      this.Shoot_Trash_GO.SetActive(true);
      this.Shoot_Trash_GO.transform.parent = (Transform) null;
            Quaternion quaternion = Quaternion.LookRotation(this.Target_HeadPlayer.position - this.Shoot_Trash_GO.transform.position);
      this.Shoot_Trash_GO.transform.rotation = quaternion;
      this.Trash_direction_Pose = this.Shoot_Trash_GO.transform.eulerAngles;
      this.Trash_direction_Pose += this.Trash_direction_Poseoffset;
      this.Shoot_Trash_GO.transform.eulerAngles = this.Trash_direction_Pose;
    }

    private void FixedUpdate()
    {
    }

    /// <summary>
    /// Tries up to 30 random points in a sphere of the given radius and returns the first that
    /// NavMesh.SamplePosition finds within 1 unit on any area (mask -1). If all attempts fail it
    /// returns false and a zero vector.
    /// </summary>
    private bool RandomPoint(Vector3 center, float range, out Vector3 result)
    {
      for (int index = 0; index < 30; ++index)
      {
        NavMeshHit hit;
        if (NavMesh.SamplePosition(center + UnityEngine.Random.insideUnitSphere * range, out hit, 1f, -1))
        {
          result = hit.position;
          return true;
        }
      }
      result = Vector3.zero;
      return false;
    }

    private void Update()
    {
      // The head copy turns at rate 5 toward the camera while HeadSpider_Anim_Fact is set, and
      // otherwise back toward HeadSpider_Child.
      if (this.HeadSpider_Anim && this.HeadSpider)
      {
        if (this.HeadSpider_Anim_Fact)
        {
          Quaternion b = Quaternion.LookRotation(this.Target_HeadPlayer.position - this.HeadSpider_CopyNew.position);
          this.HeadSpider_CopyNew.rotation = Quaternion.Slerp(this.HeadSpider_CopyNew.rotation, b, Time.deltaTime * 5f);
        }
        if (!this.HeadSpider_Anim_Fact)
        {
          Quaternion b = Quaternion.LookRotation(this.HeadSpider_Child.position - this.HeadSpider_CopyNew.position);
          this.HeadSpider_CopyNew.rotation = Quaternion.Slerp(this.HeadSpider_CopyNew.rotation, b, Time.deltaTime * 5f);
        }
      }
      // 0.1 s tick for the speed sample, throw roll, jump roll and flashlight check. Each runs
      // once per tick, not per frame, so their internal 0.1 steps count about one second per ten
      // ticks.
      this.SpeedDetect_Timer -= Time.deltaTime;
      if ((double) this.SpeedDetect_Timer <= 0.0)
      {
        this.Update_Speed();
        if (this.Shoot_Trash && !this.Damage_TimeOut)
          this.Shoot_Trash_Check();
        if (this.Jump_to_Player && !this.Damage_TimeOut)
          this.Jump_to_Player_Check();
                if (this.Target && this.Flashlight_Detect)
                    this.Flashlight_Detect_Check();
        this.SpeedDetect_Timer = 0.1f;
      }
      if (this.Can_offMesh_Jump)
        this.OffMesh_Link_detect();
      // With the default 6 s limit the scream comes at 4.2 s and the kill at 6 s; without the
      // prompt they come at 2.1 s and 3 s.
      if (this.Zahvat)
      {
        this.ZahvatTimer += Time.deltaTime;
        if ((double) this.ZahvatTimer >= (double) this.ZahvatTimer_Predel)
        {
          this.StartCoroutine(this.Zahvat_Dead());
          this.ZahvatTimer = 0.0f;
        }
        if ((double) this.ZahvatTimer >= (double) this.ZahvatTimer_Predel * 0.699999988079071 && !this.ZahvatDorvenoScreamDanger)
        {
          this.Player_Controller.Player_SoundController.ZahvatDanger();
          this.ZahvatDorvenoScreamDanger = true;
        }
      }
      if (this.IK_Simple_Mode)
        this.IK_Simple_Set();
      // While aggressive and chasing, a reroll every 1 to 6 seconds may turn on running and start
      // a player search. FindingDorveno_Hard widens the search odds from 1 in 4 to 3 in 4.
      if (this.Agression && !this.RandomTarget)
      {
        this.Timer_To_randomEvent -= Time.deltaTime;
        if ((double) this.Timer_To_randomEvent <= 0.0)
        {
          if (!this.Run)
            this.Agression_On();
          int eventRoll = UnityEngine.Random.Range(0, 4);
          if (!this.FindingDorveno_Hard && eventRoll == 1 && this.Check_PlayerSpeed())
            this.Finding_Dorveno();
          if (this.FindingDorveno_Hard && (eventRoll == 1 || eventRoll == 2 || eventRoll == 3) && this.Check_PlayerSpeed())
            this.Finding_Dorveno();
          this.Timer_To_randomEvent = UnityEngine.Random.Range(1f, 6f);
        }
      }
      // Each frame of the dodge state overwrites the agent velocity with the sideways dodge
      // velocity.
      if (this.UvorotState)
        this.Uvorot();
      if (this.BackPush)
        this.Push_From_Damage();
      // While wandering, a new point is picked whenever the delay runs out, and the next delay
      // depends on that point's distance.
      if (this.RandomTarget)
      {
        this.RandomTransformSet_Timer -= Time.deltaTime;
        if ((double) this.RandomTransformSet_Timer <= 0.0)
        {
          this.RandomTarget_Set();
          this.RandomTransform_Timer_Func();
        }
      }
      // The look sound fades out at 1.2 per second when the look timer is empty, sight is
      // confirmed, the player is not visible, a grab is running or the player is dead. It fades in
      // at 0.7 per second only while wandering and partly noticing. AudioSource keeps volume
      // within 0..1.
      if (this.LookSound && this.Player_Controller && this.Player_Controller.DamageController)
      {
        if ((double) this.timerForLook <= 0.001 || this.LookRaycast || !this.Player_Controller.Vizibled || this.Zahvat || this.Player_Controller.DamageController.Dead)
        {
          if ((double) this.LookSound.volume >= 0.0199999995529652)
            this.LookSound.volume -= Time.deltaTime * 1.2f;
        }
        if (this.RandomTarget && (double) this.timerForLook >= 0.00109999999403954 && !this.LookRaycast && this.Player_Controller.Vizibled && !this.Zahvat && !this.Player_Controller.DamageController.Dead)
        {
          this.LookSound.volume += Time.deltaTime * 0.7f;
          if (!this.LookSound.isPlaying)
            this.LookSound.Play();
        }
      }
      // While chasing without confirmed sight, Timer_To_Random counts down. At about 0 the bot
      // goes back to wandering, unless SimpleTarget is set.
      if (this.Target && this.CanMovie && !this.LookRaycast)
      {
        if ((double) this.Timer_To_Random >= 0.0 && !this.RandomTarget)
          this.Timer_To_Random -= Time.deltaTime;
        if ((double) this.Timer_To_Random <= 0.01 && !this.SimpleTarget && !this.RandomTarget)
        {
          this.RandomTarget = true;
          this.Timer_To_Random = UnityEngine.Random.Range(2f, 4f);
        }
      }
      // Confirmed sight within range switches to chasing, with an alert, while the snow effect is
      // faint (alpha at most 0.4), missing or inactive. Flashlight_LookFast bots use the
      // flashlight branch in UpdateFX instead.
      if (!this.Flashlight_LookFast && (this.Target && this.CanMovie && this.LookRaycast && this.LookTarget_Distantion && (double) this.Snow_Alpha <= 0.400000005960464 || this.Target && this.CanMovie && this.LookRaycast && this.LookTarget_Distantion && (!this.Snow || !this.Snow.activeSelf)))
      {
        this.Detect_Alert();
        this.RandomTarget = false;
      }
      // Everything in this block runs only while alive (DeadState 0).
      if (this.DeadState == 0)
      {
        if (!this.Target)
        {
          // Both lookups share Update_FindGO. When Target and TargetDorveno are both missing, the
          // counter is drained twice per frame, so the retry comes roughly twice as often.
          this.Update_FindGO -= Time.deltaTime;
          if ((double) this.Update_FindGO <= 0.0)
          {
            this.Find_GO();
            this.Update_FindGO = 0.5f;
          }
        }
        if (!this.TargetDorveno)
        {
          this.Update_FindGO -= Time.deltaTime;
          if ((double) this.Update_FindGO <= 0.0)
          {
            this.Find_TargetDorveno();
            this.Update_FindGO = 0.5f;
          }
        }
        // Body turn: BodyRotate_Power eases toward ±1, and yaw changes by power × 100 ×
        // BodyRotate_Speed degrees per second. Orient +1 lowers the y angle.
        if (this.Can_BodyRotate && !this.TakeUs && this.DeadState_Special <= 0 && !this.MuravRotFreeze && this.BodyRotate && !this.Damage_TimeOut)
        {
          this.BodyRotate_Power = Mathf.Lerp(this.BodyRotate_Power, this.BodyRotate_Orient, Time.deltaTime * 1f);
          this.BodyRotate_Cash = this.transform.localEulerAngles;
          this.BodyRotate_Cash.y -= this.BodyRotate_Power * Time.deltaTime * 100f * this.BodyRotate_Speed;
          this.transform.localEulerAngles = this.BodyRotate_Cash;
        }
        // During a locker take the bot turns toward LookTargetEnemyLocker at rate 2, with pitch
        // and roll zeroed so it stays upright.
        if (this.TakeUs && !this.MuravRotFreeze)
        {
          Quaternion b = Quaternion.LookRotation(this.LookTargetEnemyLocker.position - this.transform.position);
          this.transform.rotation = Quaternion.Slerp(this.transform.rotation, b, Time.deltaTime * 2f);
          this.BodyRotate_Cash = this.transform.localEulerAngles;
          this.BodyRotate_Cash.x = 0.0f;
          this.BodyRotate_Cash.z = 0.0f;
          this.transform.localEulerAngles = this.BodyRotate_Cash;
        }
        // Forced facing of Target. During a throw the bot turns at rate 1. During a grab, a foot
        // attack pause, LookAtUsHard, or HardLook within 3 units it turns at rate 15. Pitch and
        // roll are then zeroed.
        if ((this.Shoot_Trash_State || this.Zahvat && !this.Player_Controller.Zahvat || this.FootAttack_Rotate && this.Attack_Pause || this.LookAtUsHard || this.HardLook && (double) Vector3.Distance(this.Player_Controller.PlayerSelf_TR.position, this.transform.position) <= 3.0) && !this.MuravRotFreeze)
        {
                    Quaternion b = Quaternion.LookRotation(this.Target.position - this.transform.position);
          if (this.Shoot_Trash_State)
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, b, Time.deltaTime);
          if (this.Zahvat || this.FootAttack_Rotate && this.Attack_Pause || this.LookAtUsHard || this.HardLook && (double) Vector3.Distance(this.Player_Controller.PlayerSelf_TR.position, this.transform.position) <= 3.0)
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, b, Time.deltaTime * 15f);
          this.BodyRotate_Cash = this.transform.localEulerAngles;
          this.BodyRotate_Cash.x = 0.0f;
          this.BodyRotate_Cash.z = 0.0f;
          this.transform.localEulerAngles = this.BodyRotate_Cash;
        }
        // Every timer_Idle_Min..Max seconds the idle flag flips, and RandomIdle eases toward the
        // new value. The same toggle may roll a spontaneous run, roll a random stop and play a
        // voice click.
        this.timer_Idle -= Time.deltaTime;
        if (this.idle_bool)
          this.idle_Lerp = Mathf.Lerp(this.idle_Lerp, 1f, Time.deltaTime * 0.8f);
        if (!this.idle_bool)
          this.idle_Lerp = Mathf.Lerp(this.idle_Lerp, 0.0f, Time.deltaTime * 0.8f);
        if ((double) this.timer_Idle <= 0.0)
        {
          this.idle_bool = !this.idle_bool;
          if (this.Spontann_Run && !this.RandomTarget && this.LookRaycast || this.Spontann_Run && this.FindingDorveno_State)
            this.Spontann_Run_Func();
          if (this.RandomStop && !this.CanShoot)
            this.StopWalk_NoShoot();
                    this.Sound_VoiceClick_Play();
          this.timer_Idle = UnityEngine.Random.Range(this.timer_Idle_Min, this.timer_Idle_Max);
        }
        this.anim.SetFloat("RandomIdle", this.idle_Lerp);
        // UpdateFX runs about every 0.05 s instead of every frame.
        this.timer -= Time.deltaTime;
        if ((double) this.timer <= 0.0)
        {
                    this.UpdateFX();
          this.timer = 0.05f;
        }
        // Fallback for any path that leaves walking stopped: after 6 s at 0 the stop multiplier is
        // set back to 1.
        if ((double) this.speedWalk_stop_no == 0.0)
        {
          this.speedWalk_stop_no_Timer += Time.deltaTime;
          if ((double) this.speedWalk_stop_no_Timer >= 6.0)
          {
            this.speedWalk_stop_no_Timer = 0.0f;
            this.speedWalk_stop_no = 1f;
          }
        }
        else if ((double) this.speedWalk_stop_no_Timer != 0.0)
          this.speedWalk_stop_no_Timer = 0.0f;
        // Close-range window while chasing with raw sight, up to Dist_Predel_Fast + 2 (7 units). A
        // timed dodge is tried every 2..7 s, and the player's attack input may trigger a dodge.
        if (!this.RandomTarget && this.LookRaycast_Cash && (double) this.distance <= (double) this.Dist_Predel_Fast + 2.0 && !this.Attack_Pause && !this.Damage_TimeOut)
        {
          this.timerTo_Uvorot -= Time.deltaTime;
          if ((double) this.timerTo_Uvorot <= 0.0)
          {
            if (this.Uvorot_Always)
              this.StartCoroutine(this.Uvorot_Corut());
            this.timerTo_Uvorot = UnityEngine.Random.Range(2f, 7f);
          }
          if (this.KeyManager)
          {
            // Trigger input is edge-detected with Attack_GamepadState, so holding the trigger past
            // 0.5 fires Attack_FromDorveno only once.
            if (!this.KeyManager.NewGamepadInput)
            {
              if ((double) Input.GetAxis(this.KeyManager.Attack_Gamepad) >= 0.5)
              {
                if (!this.Attack_GamepadState)
                {
                  this.Attack_FromDorveno();
                  this.Attack_GamepadState = true;
                }
              }
              else
                this.Attack_GamepadState = false;
            }
            else if ((double) GamePad_Manager.GetAxis(CAxis.RT, PlayerIndex.Any) >= 0.5)
            {
              if (!this.Attack_GamepadState)
              {
                this.Attack_FromDorveno();
                this.Attack_GamepadState = true;
              }
            }
            else
              this.Attack_GamepadState = false;
            // Each left mouse press is one dodge roll; no edge tracking is needed here.
            if (Input.GetKeyDown(this.KeyManager.LeftMouse))
              this.Attack_FromDorveno();
          }
        }
        // The raw tick sample is smoothed at rate 10 and scaled by 10 into factSpeed.
        this.factSpeed_cash = Mathf.Lerp(this.factSpeed_cash, this.factSpeed_cashUpdate, Time.deltaTime * 10f);
        this.factSpeed = this.factSpeed_cash * 10f;
        // Walk_Speed = (factSpeed + 0.15) × gait scale × 0.9 + 0.2. At factSpeed 1 and scale 1
        // that gives 1.235, which the cap below limits to 1.1 × Anim_WalkSpeed_Base_Max when not
        // running.
        if (!this.FastWalk && !this.Run)
          this.anim.SetFloat("Walk_Speed", (this.factSpeed + 0.15f) * this.Anim_WalkSpeed_Base * 0.9f + 0.2f);
        if (this.FastWalk)
          this.anim.SetFloat("Walk_Speed", (this.factSpeed + 0.15f) * this.Anim_WalkSpeed_Base_Max * 0.9f + 0.2f);
        if (this.Run)
          this.anim.SetFloat("Walk_Speed", (this.factSpeed + 0.15f) * this.Anim_RunSpeed * 0.9f + 0.2f);
        if (!this.Run && (double) this.anim.GetFloat("Walk_Speed") >= (double) this.Anim_WalkSpeed_Base_Max * 1.10000002384186)
          this.anim.SetFloat("Walk_Speed", this.Anim_WalkSpeed_Base_Max * 1.1f);
        // Rebuilt from scratch each frame, so the factors below and in NavMesh_Movie do not
        // compound. For example, base 1.05 × agent 3.5 = 3.675, and fast walk × 1.5 gives about
        // 5.51.
        this.WalkSpeed_Fin = this.WalkSpeed_Base * this.WalkSpeed_Agent;
        if ((double) this.distance >= (double) this.Dist_Predel_Fast && !this.Run)
        {
          if (!this.RandomTarget)
          {
            this.WalkSpeed_Fin *= this.WalkSpeed_Base_Max;
            this.FastWalk = true;
          }
        }
        else
          this.FastWalk = false;
        // Running starts at 1.6 × Dist_Predel_Fast, or at any distance with AlwaysRun, but only
        // while chasing.
        if ((double) this.distance >= (double) this.Dist_Predel_Fast * 1.60000002384186 || this.AlwaysRun)
        {
          if (!this.RandomTarget)
            this.RunOn();
        }
        // In attack reach: face Target during the attack turn, and start an attack coroutine every
        // 0.3 s while all the gates below allow it. Out of reach, all attack bools are cleared
        // every frame.
        if ((double) this.distance <= (double) this.navAgent.stoppingDistance + (double) this.Distance_Attack || this.CanAttack_InAgregat && (double) this.distance <= (double) this.navAgent.stoppingDistance + (double) this.Distance_Attack + 0.5)
        {
          if (this.FastRot && this.Target && !this.RandomTarget)
          {
                        Quaternion b = Quaternion.LookRotation(this.Target.transform.position - this.transform.position);
            b.x = 0.0f;
            b.z = 0.0f;
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, b, 5f * Time.deltaTime);
          }
          // Attacks need confirmed sight, CanAttack and no pause, dodge, stun, grab, jump, throw,
          // locker take, fatality or special death. The player must not be dead or hiding in a
          // locker, and must have pose control unless CanAttack_InAgregat is set.
          if (!this.Attack_Pause && !this.Player_Controller.InventarController.InLocker && this.LookRaycast && this.CanAttack && !this.UvorotState && !this.Damage_TimeOut && !this.Zahvat && !this.PauseAttack && (this.Player_Controller.PlayerPoseControl || !this.Player_Controller.PlayerPoseControl && this.CanAttack_InAgregat) && (!this.Player_Controller.DamageController.Dead && !this.anim.GetBool("Fatality") && !this.Jump_to_Player_Act && !this.Shoot_Trash_State && this.DeadState_Special <= 0 && this.DeadState == 0 && !this.TakeUs))
          {
            this.AttackTimer -= Time.deltaTime;
            if ((double) this.AttackTimer <= 0.0)
            {
              this.StartCoroutine(this.AttackFunc());
              this.AttackTimer = 0.3f;
            }
          }
        }
        else
          this.AttackFunc_Off();
        // During a locker approach the bot faces Target, or the locker target for an empty-locker
        // check, at rate 5.
        if (this.LockerDetect)
        {
                    Quaternion b = Quaternion.LookRotation(this.Target.transform.position - this.transform.position);
          if (this.Locker_CheckHolost)
            b = Quaternion.LookRotation(this.Locker_CheckHolost_Target.transform.position - this.transform.position);
          b.x = 0.0f;
          b.z = 0.0f;
          this.transform.rotation = Quaternion.Slerp(this.transform.rotation, b, 5f * Time.deltaTime);
        }
        // RunLerp eases toward its goal at rate 6. When standing, stopped or with the agent off,
        // an extra 0.8 per second pulls it down so the run blend drops even while Run is still
        // set.
        this.RunLerp = Mathf.Lerp(this.RunLerp, this.RunLerp_Cash, Time.deltaTime * 6f);
        if ((double) this.RunLerp >= 0.100000001490116 && ((double) this.factSpeed_cashUpdate <= 0.100000001490116 || (double) this.speedWalk_stop_no == 0.0 || !this.navAgent.enabled))
          this.RunLerp -= Time.deltaTime * 0.8f;
        this.anim.SetFloat("RunLerp", this.RunLerp);
        // Running stops close in, at or below 1.1 + 0.21 × Dist_Predel_Fast.
        if (this.Run)
        {
          if ((double) this.distance <= 1.10000002384186 + (double) this.Dist_Predel_Fast * 0.209999993443489)
            this.RunOff();
          this.WalkSpeed_Fin *= this.RunSpeed;
        }
        // During a grab the torso height offset eases back to 0.
        if (this.Zahvat)
          this.TorsMarker_Level_Fin = Mathf.Lerp(this.TorsMarker_Level_Fin, 0.0f, Time.deltaTime * 2f);
        // NavMesh_Movie is skipped during a jump, grab or stun, so the agent keeps its last
        // destination and speed.
        if (!this.Jump_to_Player_Act && !this.Zahvat && !this.Damage_TimeOut)
          this.NavMesh_Movie();
        // While wandering, the torso height offset falls by 1 per second and is snapped to 0 once
        // slightly negative.
        if (this.RandomTarget)
        {
          if ((double) this.TorsMarker_Level_Fin >= 0.00999999977648258)
            this.TorsMarker_Level_Fin -= Time.deltaTime;
          if ((double) this.TorsMarker_Level_Fin <= -0.00100000004749745)
            this.TorsMarker_Level_Fin = 0.0f;
        }
        // Foot offsets from the raycasts are smoothed at rate 10 for LateUpdate.
        if (this.FootIK)
        {
          this.Dist_L_lerp = Mathf.Lerp(this.Dist_L_lerp, this.Dist_L, Time.deltaTime * 10f);
          this.Dist_R_lerp = Mathf.Lerp(this.Dist_R_lerp, this.Dist_R, Time.deltaTime * 10f);
          if (this.Leg_B_1)
            this.Dist_B_lerp = Mathf.Lerp(this.Dist_B_lerp, this.Dist_B, Time.deltaTime * 10f);
        }
        // The torso marker turns at rate 4 toward Target while chasing with sight, or toward the
        // wander point while wandering. Its local x euler becomes the look angle.
        if (this.Target && this.CanMovie && this.LookTarget_Distantion && (this.LookRaycast && !this.RandomTarget && !this.SimpleTarget))
        {
                    Quaternion b = Quaternion.LookRotation(this.Target.transform.position - this.Tors_Root_Maker.position);
          this.Tors_Root_Maker.rotation = Quaternion.Slerp(this.Tors_Root_Maker.rotation, b, 4f * Time.deltaTime);
          this.Tors_lookAt_Cash = this.Tors_Root_Maker.localEulerAngles.x;
        }
        if (this.Target && this.CanMovie && this.RandomTarget)
        {
          Quaternion b = Quaternion.LookRotation(this.TargetRandom.transform.position - this.Tors_Root_Maker.position);
          this.Tors_Root_Maker.rotation = Quaternion.Slerp(this.Tors_Root_Maker.rotation, b, 4f * Time.deltaTime);
          this.Tors_lookAt_Cash = this.Tors_Root_Maker.localEulerAngles.x;
        }
        // Unity reports euler angles as 0..360, so values from 100 upward are mapped to negatives:
        // 350 becomes −10. The result is clamped to ±Tors_Rotate_Limit.
        if ((double) this.Tors_lookAt_Cash >= 100.0 && (double) this.Tors_lookAt_Cash <= 360.0)
          this.Tors_lookAt_Cash = (360f - this.Tors_lookAt_Cash) * -1f;
        if ((double) this.Tors_lookAt_Cash >= (double) this.Tors_Rotate_Limit)
          this.Tors_lookAt_Cash = this.Tors_Rotate_Limit;
        if ((double) this.Tors_lookAt_Cash <= -(double) this.Tors_Rotate_Limit)
          this.Tors_lookAt_Cash = -this.Tors_Rotate_Limit;
        // The foot attack turn applies while the player crouches within stoppingDistance + 0.95 ×
        // Distance_Attack.
        if (this.Player_Controller && this.Can_SitFootAttack)
        {
          if (this.Player_Controller.SitState && (double) this.distance <= (double) this.navAgent.stoppingDistance + (double) this.Distance_Attack * 0.949999988079071)
          {
            if (!this.FootAttack_Rotate)
              this.FootAttack_Rotate = true;
          }
          else if (this.FootAttack_Rotate)
            this.FootAttack_Rotate = false;
        }
        // A look angle within 5 degrees of the limit (55 or more, or −55 or less, at 60) starts a
        // 1 s body turn toward that side, with a matching turn animation unless a locker approach
        // is running.
        if (this.Can_BodyRotate && !this.TakeUs && !this.Zahvat && this.DeadState_Special <= 0)
        {
          if ((double) this.Tors_lookAt_Cash >= (double) this.Tors_Rotate_Limit - 5.0 || (double) this.Tors_lookAt_Cash <= -(double) this.Tors_Rotate_Limit + 5.0)
          {
            if (!this.BodyRotate)
            {
              if ((double) this.Tors_lookAt_Cash >= 0.100000001490116)
              {
                if (!this.LockerDetect)
                  this.anim.SetBool("Rot_L", true);
                this.BodyRotate_Orient = 1f;
              }
              if ((double) this.Tors_lookAt_Cash <= -0.100000001490116)
              {
                if (!this.LockerDetect)
                  this.anim.SetBool("Rot_R", true);
                this.BodyRotate_Orient = -1f;
              }
              this.StartCoroutine(this.BodyRotate_Corut());
            }
          }
          this.Tors_lookAt_Cash_fin = Mathf.Lerp(this.Tors_lookAt_Cash_fin, this.Tors_lookAt_Cash, Time.deltaTime * this.Neck_Speed);
        }
        if (this.SmartRotateAnim)
          this.SmartRot();
        // Damage_Impulse falls at DamageAnim_Power × _ImpulseSpeed per second, so power 5 fades in
        // about a second. The head value follows it at rate half-power × DamageAnim_TimeSpeed.
        if ((double) this.Damage_Impulse >= 0.100000001490116)
          this.Damage_Impulse -= Time.deltaTime * this.DamageAnim_Power_Half * 2f * this._ImpulseSpeed;
        this.Damage_Impulse_Head = Mathf.Lerp(this.Damage_Impulse_Head, this.Damage_Impulse, Time.deltaTime * this.DamageAnim_Power_Half * this.DamageAnim_TimeSpeed);
        // During a fatality the hand helper follows HandTarget, lowered by Fatality_Target_Offset.
        if (this.CanFatality && this.anim.GetBool("Fatality"))
        {
          this.HandTarget_Cash_Vector = this.HandTarget.position;
          this.HandTarget_Cash_Vector.y -= this.Fatality_Target_Offset;
          this.HandTarget_Cash.position = this.HandTarget_Cash_Vector;
        }
      }
      // Shooting sits outside the DeadState block and runs whenever the player is alive and the
      // bot is not stunned.
      if (this.CanShoot && this.Player_Controller && !this.Player_Controller.DamageController.Dead && !this.Damage_TimeOut)
      {
        if (!this.CanShoot_IfLook)
          this.Shoot_Func();
        if (this.CanShoot_IfLook && this.LookRaycast)
          this.Shoot_Func();
      }
      // Procedural bending fades out during a locker approach, grab or stun, and back in
      // otherwise.
      if (this.Procedure_Anim)
      {
        if (!this.LockerDetect && !this.Zahvat && !this.Damage_TimeOut)
          this._Procedural_Level = Mathf.Lerp(this._Procedural_Level, 1f, Time.deltaTime);
        else
          this._Procedural_Level = Mathf.Lerp(this._Procedural_Level, 0.0f, Time.deltaTime);
      }
      // While wandering and nearly still, angular speed drops to 0.1 so the agent does not spin in
      // place.
      if ((double) this.factSpeed <= 0.100000001490116 && this.RandomTarget)
        this.navAgent.angularSpeed = 0.1f;
      else
        this.navAgent.angularSpeed = this.NavMesh_Angular;
      // Seven seconds at factSpeed 0.2 or less picks a new wander point; any faster movement
      // resets the count.
      if ((double) this.factSpeed <= 0.200000002980232)
        this.Timer_Stopping_Func();
      else
        this.Timer_Stopping = 0.0f;
      // During the leap, position moves toward the landing point at rate 5 and the bot turns to
      // face it, with pitch and roll zeroed.
      if (this.Jump_to_Player_Act && this.Jump_to_Player_Act_Lerp && !this.Damage_TimeOut && !this.anim.GetBool("TimeOut"))
      {
        this.transform.position = Vector3.Lerp(this.transform.position, this.Player_Pose_Cash, Time.deltaTime * 5f);
        Quaternion b = Quaternion.LookRotation(this.Player_Pose_Cash - this.transform.position);
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, b, 5f * Time.deltaTime);
        this.Player_Rot_Cash = this.transform.eulerAngles;
        this.Player_Rot_Cash.x = 0.0f;
        this.Player_Rot_Cash.z = 0.0f;
        this.transform.eulerAngles = this.Player_Rot_Cash;
      }
    }

    /// <summary>
    /// Accumulates time spent nearly still. At 7 s it picks a new wander point and lets a coroutine
    /// reset the timer one frame later.
    /// </summary>
    private void Timer_Stopping_Func()
    {
      this.Timer_Stopping += Time.deltaTime;
            if ((double) this.Timer_Stopping < 7.0)
                return;
      this.RandomTarget_Set();
      this.StartCoroutine(this.Timer_Stopping_Func_TimerNull());
    }

    private IEnumerator Timer_Stopping_Func_TimerNull()
    {
      yield return this.wfs_0;
      this.Timer_Stopping = 0.0f;
    }

    /// <summary>
    /// Sets the agent's speed and then its destination: Target while chasing with confirmed sight
    /// and in range, TargetRandom while wandering, or the locker pose during a locker approach.
    /// While chasing without confirmed sight the destination is not updated.
    /// </summary>
    private void NavMesh_Movie()
    {
      if (this.Damage_TimeOut || this.Zahvat)
        this.navAgent.speed = 0.0f;
      if (this.Damage_TimeOut || this.Zahvat)
        return;
      // Aggression adds 30% to this frame's WalkSpeed_Fin. Update rebuilds it each frame, so the
      // factor does not stack.
      if (this.Agression)
        this.WalkSpeed_Fin *= 1.3f;
      if (!this.is_OnOffMeshLink)
      {
        // Speed eases toward WalkSpeed_Fin × ReversSpeed × speedWalk_stop_no at rate 5, so a stop
        // multiplier of 0 brings the agent to a gradual halt.
        if (!this.Attack_Pause)
          this.navAgent.speed = Mathf.Lerp(this.navAgent.speed, this.WalkSpeed_Fin * this.ReversSpeed * this.speedWalk_stop_no, Time.deltaTime * 5f);
        // During an attack pause the speed only drops, down to about 0.1, at 0.6 or 0.1 per second
        // depending on StopWhenAttack.
        if (this.Attack_Pause)
        {
          if (this.StopWhenAttack)
          {
            if ((double) this.navAgent.speed >= 0.100000001490116)
              this.navAgent.speed -= Time.deltaTime * 0.6f;
          }
          else if ((double) this.navAgent.speed >= 0.100000001490116)
            this.navAgent.speed -= Time.deltaTime * 0.1f;
        }
      }
      else
        this.navAgent.speed = this.OffMeshLink_Speed;
            if (this.Target && this.CanMovie && (this.LookTarget_Distantion && this.LookRaycast) && !this.LockerDetect)
      {
        if (!this.RandomTarget)
        {
                    if (this.Target_HeadPlayer)
          {
                        // The torso height offset is TorsMarker's height minus the camera's.
                        // Within 7 units it is clamped to ±1.2, beyond that it is 0, and without
                        // raw sight it eases back to 0.
                        this.TorsMarker_Level = this.TorsMarker.position.y - this.Target_HeadPlayer.position.y;
            if (this.LookRaycast_Cash && !this.Zahvat)
            {
              if ((double) this.distance <= 7.0)
              {
                if ((double) this.TorsMarker_Level >= 1.20000004768372)
                  this.TorsMarker_Level = 1.2f;
                if ((double) this.TorsMarker_Level <= -1.20000004768372)
                  this.TorsMarker_Level = -1.2f;
              }
              else
                this.TorsMarker_Level = 0.0f;
              this.TorsMarker_Level_Fin = Mathf.Lerp(this.TorsMarker_Level_Fin, this.TorsMarker_Level, Time.deltaTime * 2f);
            }
            else
              this.TorsMarker_Level_Fin = Mathf.Lerp(this.TorsMarker_Level_Fin, 0.0f, Time.deltaTime * 2f);
          }
          // A running fatality holds the agent at speed 0.
          if (this.anim.GetBool("Fatality"))
            this.navAgent.speed = 0.0f;
          if (!this.anim.GetBool("Fatality") && this.navAgent.enabled)
          {
            if (!this.Hard_Target_Mode)
            {
              if (this.PathDebug)
                Debug.Log((object) ("pathStatus     " + this.navAgent.pathStatus.ToString()));
                            this.navAgent.destination = this.Target.transform.position;
            }
            if (this.Hard_Target_Mode)
              this.HardTarget_Set();
          }
        }
      }
      // Wandering clears FastWalk and sends the agent to TargetRandom, or to Hard_Target in hard
      // target mode.
      if (this.Target && this.CanMovie && this.RandomTarget && !this.LockerDetect)
      {
        this.FastWalk = false;
        if (this.anim.GetBool("Fatality"))
          this.navAgent.speed = 0.0f;
        if (this.navAgent.enabled)
        {
          if (!this.Hard_Target_Mode)
          {
            this.navAgent.destination = this.TargetRandom.position;
          }
          if (this.Hard_Target_Mode)
            this.HardTarget_Set();
        }
      }
      if (!this.LockerDetect)
        return;
      // Within 0.5 units of the locker pose, with the player inside, the locker not paused and no
      // take running, the take starts. An open locker turns an empty-locker check into a normal
      // take.
      if ((double) Vector3.Distance(this.transform.position, this.Locker_Enemy_Pose.position) <= 0.5 && !this.TakeUs && !this.TakeUsPause && !this.Locker_Component.Pause && this.Player_Controller.InventarController.InLocker)
      {
        if (this.Locker_Component.Open)
          this.Locker_CheckHolost = false;
        this.StartCoroutine(this.Enemy_TakeUs_Corut());
      }
      if (!this.navAgent.enabled)
        return;
      this.navAgent.destination = this.Locker_Enemy_Pose.position;
    }

    /// <summary>
    /// Measures how far the body turned since the last frame, as a signed angle around up, and
    /// smooths it at rate 5. Above 0.3 degrees while slow (factSpeed at most 1) it fires the turn
    /// triggers. Layer 3 weight is half the smoothed angle, so 1 degree per frame gives 0.5.
    /// </summary>
    private void SmartRot()
    {
      Vector3 forward = this.transform.forward;
      float signedAngle = Vector3.SignedAngle(forward, this.lastFacing, Vector3.up);
      this.lastFacing = forward;
      this.isRotating_Float = Mathf.Lerp(this.isRotating_Float, signedAngle, Time.deltaTime * 5f);
      this.anim.SetFloat("Rotate_Speed", 1f);
      if ((double) this.isRotating_Float >= 0.300000011920929 && (double) this.factSpeed <= 1.0 || (double) this.isRotating_Float <= -0.300000011920929 && (double) this.factSpeed <= 1.0)
      {
        this.isRotating = true;
        if ((double) this.isRotating_Float >= 0.300000011920929)
          this.anim.SetTrigger("Rot_L_New");
        if ((double) this.isRotating_Float <= -0.300000011920929)
          this.anim.SetTrigger("Rot_R_New");
      }
      else
        this.isRotating = false;
      this.anim.SetLayerWeight(3, Mathf.Abs(this.isRotating_Float) * 0.5f);
    }

    /// <summary>
    /// Runs on the 0.1 s tick. The speed sample is the displacement since the last tick × 0.5.
    /// SpiderMom or RandomAlert_On bots also play an alert sound every 8..14 ticks-of-a-second.
    /// </summary>
    private void Update_Speed()
    {
      this.factSpeed_cashUpdate = Vector3.Distance(this.transform.position, this.lastPosition) * 0.5f;
      this.lastPosition = this.transform.position;
      if (!this.SpiderMom && !this.RandomAlert_On)
        return;
      this.VtorostepTimer -= 0.1f;
      if ((double) this.VtorostepTimer > 0.0)
        return;
      this.NPC_SoundController.Sound_Random_Alert_Play();
      this.VtorostepTimer = UnityEngine.Random.Range(8f, 14f);
    }

    /// <summary>
    /// Throttled perception step. It sets the Walk bool, aims and casts the sight ray, measures
    /// distance, checks hearing, fades the snow effect, measures the player distance, updates
    /// danger music and handles flashlight and locker spotting. The timers here lose one frame of
    /// deltaTime per call, so at 60 fps the 0.1 s CheckDist interval lasts about 0.3 s.
    /// </summary>
    private void UpdateFX()
    {
      // The Walk bool turns on above factSpeed 0.05.
      if ((double) this.factSpeed <= 0.0500000007450581)
      {
        this.anim.SetBool("Walk", false);
        this.isWalk = false;
      }
      else
      {
        this.anim.SetBool("Walk", true);
        this.isWalk = true;
      }
            if (this.Target)
      {
                if (this.LookRaycas_TR_Inst)
                {
                    this.LookRaycas_TR_Inst.LookAt(this.Target_HeadPlayer);
                    this.RaycastLook();
                }
        this.distance = this.PointForDistance == null ? Vector3.Distance(this.transform.position, this.Target.position) : Vector3.Distance(this.PointForDistance.position, this.Target.position);
        // Beyond LookTarget_dist × LookTarget_dist_Diff the player counts as out of range, but
        // only for bots that can lose the target.
        if ((double) this.distance >= (double) this.LookTarget_dist * (double) this.LookTarget_dist_Diff)
        {
          if (this.CanLost)
            this.LookTarget_Distantion = false;
        }
        else
          this.LookTarget_Distantion = true;
      }
      this.Heart_Or_Not();
      // The snow effect fades by 0.6 × deltaTime per call and shrinks from full to 0.8 scale (0.8
      // + alpha / 5). It is deactivated once alpha falls to 0.01.
      if (this.Snow && this.Snow.activeSelf)
      {
        if ((double) this.Snow_Alpha >= 0.00999999977648258)
        {
          this.Snow_Alpha -= Time.deltaTime * 0.6f;
          if ((double) this.Snow_Alpha <= 0.00999999977648258)
            this.Snow.SetActive(false);
        }
        this.Snow.transform.localScale = this.SnowSize * (0.8f + this.Snow_Alpha / 5f);
        this.Snow_Color.a = this.Snow_Alpha;
        this.SnowRenderer.material.SetColor("_Color", this.Snow_Color);
      }
      if (this.TargetDorveno)
      {
        this.Timer_CheckDistance -= Time.deltaTime;
        if ((double) this.Timer_CheckDistance <= 0.0)
        {
          this.CheckDist();
          this.Timer_CheckDistance = 0.1f;
        }
      }
      if (this.DangerMusicCan && this.Player_Controller && this.Player_Controller.CutSceneController && this.Player_Controller.CutSceneController.Danger_Music)
        this.Danger_Music_Set();
      // A switched-on flashlight within Flashlight_Detect_Dist confirms sight at once for
      // Flashlight_LookFast bots. BotHear runs only once per flashlight-on period, and the alert
      // only if the bot was wandering.
      if (this.Flashlight_LookFast && this.Target && this.CanMovie && (this.Player_Controller.CanPhonarBotLook && this.LookTarget_Distantion && (double) this.Snow_Alpha <= 0.400000005960464) && (this.Player_Controller.InventarController.PhonarGO.activeSelf && !this.LockerDetect && (double) this.distance <= (double) this.Flashlight_Detect_Dist))
      {
        if (this.RandomTarget)
          this.Detect_Alert();
        if (!this.Flashlight_State)
        {
          this.BotHear(this.Player_Controller.gameObject.transform.position);
          this.Flashlight_State = true;
        }
        this.RandomTarget = false;
      }
      // A player who hides in a locker within 8 units with the flashlight on is targeted in the
      // locker.
      if (!this.LockerDetect && this.Target && this.CanMovie && ((double) this.Snow_Alpha <= 0.400000005960464 && this.Player_Controller.InventarController.PhonarGO.activeSelf) && (this.Player_Controller.InventarController.InLocker && (double) this.distance <= 8.0))
        this.LockerTarget();
      if (!this.Player_Controller || this.Player_Controller.InventarController.PhonarGO.activeSelf)
        return;
      this.Flashlight_State = false;
    }

    /// <summary>
    /// Measures the distance to TargetDorveno and reports it to the player. While the detector beep
    /// is playing, or the sound controller or its beep source is missing, Dist_To_Dorveno keeps its
    /// last value.
    /// </summary>
    private void CheckDist()
    {
      if (!this.Player_Controller.Player_SoundController || !this.Player_Controller.Player_SoundController.Detector_Bip_Sound || this.Player_Controller.Player_SoundController.Detector_Bip_Sound.isPlaying)
        return;
      this.Dist_To_Dorveno = Vector3.Distance(this.transform.position, this.TargetDorveno.position);
      if (!this.Player_Controller)
        return;
      this.Player_Controller.DistToNPC(this.Dist_To_Dorveno);
    }

    /// <summary>
    /// Starts running when allowed by CanRunGlobal and CanRun_ID 0 or 1. The 5..10 s auto-stop is
    /// scheduled only on the change from walking, so calls during a run do not add timers.
    /// AlwaysRun sets Run but not the animation blend goal.
    /// </summary>
    private void RunOn()
    {
      if (this.CanRunGlobal && (this.CanRun_ID == 0 || this.CanRun_ID == 1))
      {
        if (!this.Run)
          this.StartCoroutine(this.RunOff_Timer());
        this.Run = true;
        this.RunLerp_Cash = 1f;
      }
      if (!this.AlwaysRun)
        return;
      this.Run = true;
    }

    /// <summary>
    /// Ends the run after a random 5..10 s.
    /// </summary>
    private IEnumerator RunOff_Timer()
    {
      float timer = UnityEngine.Random.Range(5f, 10f);
      yield return new WaitForSeconds(timer);
      this.RunOff();
    }

    public void RunOff()
    {
      this.Run = false;
      this.RunLerp_Cash = 0.0f;
    }

    private void Update_IK()
    {
      if (!this.FootIK)
        return;
      this.RaycastIK();
    }

    /// <summary>
    /// Sight raycast from the aimed helper up to the effective sight range. Hits on the player fill
    /// timerForLook by distance: at 4..40 units it adds 0.0014 per call, about 214 calls (roughly
    /// 10.7 s at 0.05 s per call) to reach 0.3. A hit on anything else drains 0.0025 per call.
    /// </summary>
    private void RaycastLook()
    {
      if (Physics.Raycast(this.LookRaycas_TR_Inst.position, this.LookRaycas_TR_Inst.TransformDirection(Vector3.forward), out this.hit_LookRaycast, this.LookTarget_dist * this.LookTarget_dist_Diff, (int) this.LookRay_Mask))
      {
        Debug.DrawLine(this.LookRaycas_TR_Inst.position, this.hit_LookRaycast.point, Color.red);
        this.LookTargetTR = this.hit_LookRaycast.collider.transform;
        // A hit counts as the player if it is the target root, the camera object or an
        // DorvenoForDrone collider. It never counts while the snow blind is active.
        if ((this.LookTargetTR == this.Target || this.LookTargetTR.gameObject.name == "PlayerCamera" || this.hit_LookRaycast.collider.CompareTag("DorvenoForDrone") && this.Player_Controller) && (!this.Snow || !this.Snow.activeSelf))
        {
            this.LookRaycast_Locker = true;
            this.LookRaycast_Locker_Timer = 1f;
            this.LookRaycast_Cash = true;
            if (this.Player_Controller.Vizibled)
            {
              if ((double) this.Dist_To_Dorveno >= 40.0)
                this.timerForLook += 0.0007f;
              if ((double) this.Dist_To_Dorveno >= 4.0 && (double) this.Dist_To_Dorveno <= 39.9000015258789)
                this.timerForLook += 0.0014f;
              if ((double) this.Dist_To_Dorveno <= 3.90000009536743)
                this.timerForLook += 0.0025f;
            }
            // Once the look timer reaches the threshold with the player visible, sight is
            // confirmed for Timer_Lost and the bot switches to chasing, with an alert if it was
            // wandering.
            if ((double) this.timerForLook >= (double) this.TimeForLook && this.Player_Controller.Vizibled)
            {
              this.LookRaycast = true;
              this.LookRaycast_Timer = this.Timer_Lost;
              if (!this.RandomTarget)
                this.Detect_Alert();
              this.RandomTarget = false;
            }
            // Seeing the player outside a locker cancels any locker approach.
            if (!this.Player_Controller.InventarController.InLocker)
              this.LockerTarget_Abort();
        }
        else
        {
          if ((double) this.timerForLook >= 9.99999974737875E-05)
            this.timerForLook -= 0.0025f;
          this.LookRaycast_Cash = false;
        }
      }
      if (this.CanFindLocker && this.Player_Controller)
        this.Check_For_Locker();
      // Confirmed sight runs out after Timer_Lost, counted in deltaTime per call. At 60 fps with
      // calls every three frames, 2 lasts about 6 s of play.
      if (this.CanLost)
      {
        if ((double) this.LookRaycast_Timer >= 0.0)
          this.LookRaycast_Timer -= Time.deltaTime;
        if ((double) this.LookRaycast_Timer <= 0.01)
        {
          this.LookRaycast = false;
          if (this.Detect_Alert_Glitch)
            this.Detect_Alert_Glitch = false;
        }
      }
      if (!this.CanLost)
      {
        this.LookRaycast = true;
        this.LookRaycast_Cash = true;
        this.LookTarget_Distantion = true;
      }
      // The recent-sighting flag clears once its timer, drained five times faster, reaches 0.
      if ((double) this.LookRaycast_Locker_Timer >= 0.0)
      {
        this.LookRaycast_Locker_Timer -= Time.deltaTime * 5f;
        if ((double) this.LookRaycast_Locker_Timer <= 0.0)
          this.LookRaycast_Locker = false;
      }
      if (this.SimpleTarget)
      {
        this.LookRaycast_Cash = true;
        this.LookRaycast = true;
      }
      if (!this.HardLook)
        return;
      this.LookRaycast = true;
      this.LookRaycast_Cash = true;
    }

    /// <summary>
    /// Casts down 2 units from each foot ray. Each leg offset is (Leg_NormDist − ground distance) ×
    /// 10, clamped at Leg_Offset_Limit. For example, norm 0.4 and ground 0.35 give 0.5; ground 0.5
    /// gives −1, clamped to 0.2. A back leg is handled only when Leg_B_1 is set.
    /// </summary>
    private void RaycastIK()
    {
      Debug.DrawRay(this.Ray_L.position, Vector3.down, Color.green);
      Debug.DrawRay(this.Ray_R.position, Vector3.down, Color.green);
      if (Physics.Raycast(this.Ray_L.position, Vector3.down, out this.hitIK_L, 2f, (int) this.Ray_Mask))
        this.Marker_L = this.hitIK_L.point;
      if (Physics.Raycast(this.Ray_R.position, Vector3.down, out this.hitIK_R, 2f, (int) this.Ray_Mask))
        this.Marker_R = this.hitIK_R.point;
      float distanceL = Vector3.Distance(this.Ray_L.position, this.hitIK_L.point);
      this.Dist_L = (this.Leg_NormDist - distanceL) * 10f;
      if ((double) this.Dist_L <= (double) this.Leg_Offset_Limit)
        this.Dist_L = this.Leg_Offset_Limit;
      float distanceR = Vector3.Distance(this.Ray_R.position, this.hitIK_R.point);
      this.Dist_R = (this.Leg_NormDist - distanceR) * 10f;
      if ((double) this.Dist_R <= (double) this.Leg_Offset_Limit)
        this.Dist_R = this.Leg_Offset_Limit;
      if (!this.Leg_B_1)
        return;
      Debug.DrawRay(this.Ray_B.position, Vector3.down, Color.green);
      if (Physics.Raycast(this.Ray_B.position, Vector3.down, out this.hitIK_B, 2f, (int) this.Ray_Mask))
        this.Marker_B = this.hitIK_B.point;
      float distanceB = Vector3.Distance(this.Ray_B.position, this.hitIK_B.point);
      this.Dist_B = (this.Leg_NormDist - distanceB) * 10f;
      if ((double) this.Dist_B > (double) this.Leg_Offset_Limit)
        return;
      this.Dist_B = this.Leg_Offset_Limit;
    }

    /// <summary>
    /// Editor gizmos: small spheres at the foot hit points and a larger one at the wander point.
    /// </summary>
    private void OnDrawGizmos()
    {
      Gizmos.color = Color.blue;
      Gizmos.DrawSphere(this.Marker_L, 0.05f);
      Gizmos.DrawSphere(this.Marker_R, 0.05f);
      if (!this.TargetRandom)
        return;
      Gizmos.DrawSphere(this.TargetRandom.position, 0.2f);
    }

    /// <summary>
    /// Keeps the body turn running for 1 s, starting from zero power, then clears both turn
    /// animation bools.
    /// </summary>
    private IEnumerator BodyRotate_Corut()
    {
      this.BodyRotate_Power = 0.0f;
      this.BodyRotate = true;
      yield return this.wfs_1;
      this.anim.SetBool("Rot_L", false);
      this.anim.SetBool("Rot_R", false);
      this.BodyRotate = false;
    }

    /// <summary>
    /// Runs after the Animator has written the frame's pose, so each bend below is added to that
    /// pose. It is skipped when dead or beyond LateUpdate_Dist. Foot rays run every 0.1 s, and the
    /// leg bends use the smoothed offsets every frame.
    /// </summary>
    private void LateUpdate()
    {
      if (this.DeadState != 0 || (double) this.distance > (double) this.LateUpdate_Dist)
        return;
      this.timer2 -= Time.deltaTime;
      if ((double) this.timer2 <= 0.0)
      {
                this.Update_IK();
        this.timer2 = 0.1f;
      }
      if (this.FootIK)
      {
        if (this.IK_ForBuratino)
                    this.Leg_IK_Buratino();
        if (this.IK_ForSpider && this.Leg_B_1)
                    this.Leg_IK_Spider();
        if (this.IK_ForTeacher)
                    this.Leg_IK_Teacher();
        if (this.IK_ForMuravey)
                    this.Leg_IK_Muravey();
      }
      // The torso bend is Tors_Rotate × look angle × blend; for example 0.5 × 30 × 1 = 15 degrees.
      if (this.Procedure_Anim)
      {
        this.Tors_Vec_Cash = this.Tors_Root.localEulerAngles;
        if (this.TorsVar_XYZ == 0)
          this.Tors_Vec_Cash.z -= this.Tors_Rotate * this.Tors_lookAt_Cash * this._Procedural_Level;
        if (this.TorsVar_XYZ == 1)
        {
          this.Tors_Vec_Cash.y -= this.Tors_Rotate * this.Tors_lookAt_Cash * this._Procedural_Level * 0.3f;
          this.Tors_Vec_Cash.x += this.Tors_Rotate * this.Tors_lookAt_Cash * this._Procedural_Level;
        }
        this.Tors_Root.localEulerAngles = this.Tors_Vec_Cash;
        if (this.NeckRotate)
        {
          this.Tors_Vec_Cash = this.Neck_Root.localEulerAngles;
          // The neck takes its share of the smoothed look angle, minus the head recoil (impulse ×
          // head vector × head weight × Head_Vec).
          if (this.TorsVar_XYZ == 0)
            this.Tors_Vec_Cash.z -= (this.Neck_Rotate * this.Tors_lookAt_Cash_fin - this.Damage_Impulse_Head * this.Dam_Head_Vector * this.Dam_Head_Pow * this.Head_Vec) * this._Procedural_Level;
          if (this.TorsVar_XYZ == 1)
            this.Tors_Vec_Cash.x += (this.Neck_Rotate * this.Tors_lookAt_Cash_fin - this.Damage_Impulse_Head * this.Dam_Head_Vector * this.Dam_Head_Pow * this.Head_Vec) * this._Procedural_Level;
          this.Neck_Root.localEulerAngles = this.Tors_Vec_Cash;
        }
        this.Tors_Vec_Cash = this.Tors_Root_Vert.localEulerAngles;
        // Body recoil after Reaction_Damage: impulse 2 × vector 30 × 0.5 × weight 1 × Tors_Vec 1
        // gives 30 degrees at its peak.
        if (this.TorsVertical_XYZ == 1)
          this.Tors_Vec_Cash.x -= this.Damage_Impulse_Head * this.Dam_Body_Vector * 0.5f * this.Dam_Body_Pow * this.Tors_Vec;
        if (this.TorsVertical_XYZ == 2)
          this.Tors_Vec_Cash.y -= this.Damage_Impulse_Head * this.Dam_Body_Vector * 0.5f * this.Dam_Body_Pow * this.Tors_Vec;
        if (this.TorsVertical_XYZ == 3)
          this.Tors_Vec_Cash.z -= this.Damage_Impulse_Head * this.Dam_Body_Vector * 0.5f * this.Dam_Body_Pow * this.Tors_Vec;
        this.Tors_Root_Vert.localEulerAngles = this.Tors_Vec_Cash;
        this.Tors_Vec_Cash = this.Tors_ForTarget.localEulerAngles;
        // A torso height offset of ±1.2 tilts Tors_ForTarget by ±36 degrees.
        this.Tors_Vec_Cash.x += this.TorsMarker_Level_Fin * 30f;
        this.Tors_ForTarget.localEulerAngles = this.Tors_Vec_Cash;
        // Deformation flags rolled on hits are reapplied every frame, so the animation cannot undo
        // them.
        if (this.MeshDeform)
        {
          if (this.NoseDeform_bool)
            this.Nose.localPosition = this.Nose_NewPose;
          if (this.UhoDeform_bool)
            this.Uho1.localScale = this.Uho_NewScale;
          if (this.Uho2Deform_bool)
            this.Uho2.localScale = this.Uho_NewScale;
          if (this.Glaz1Deform_bool)
            this.Glaz1.localScale = this.Uho_NewScale;
          if (this.Glaz2Deform_bool)
            this.Glaz2.localScale = this.Uho_NewScale;
        }
        // The head aims at the camera while shooting or seeing the player, unless a stun or its 2
        // s aftermath is running.
        if (this.HeadSpider_Anim)
        {
          if (this.Shooting || this.LookRaycast)
          {
            if (!this.Damage_TimeOut && this.HeadSpider_Anim_Rel_AfterTimeOut)
            {
              this.HeadSpider_Anim_Fact = true;
              this.HeadSpider_Anim_Update();
            }
          }
          else
            this.HeadSpider_Anim_Fact = false;
        }
      }
      // A removed limb is scaled to Uho_NewScale every frame, either when the flag is set or when
      // the Start roll was 1 or 2, except for model variant 2 or frozen bots.
      if (this.Variants_Bot != 2 && !this.FreezeMode_ForKonechnost)
      {
        if (this.Konechnost_Off_Fact && this.Konechnost_Off)
          this.Konechnost_Off.localScale = this.Uho_NewScale;
        if (!this.Konechnost_Off_Random || this.Konechnost_Off_Rand != 1 && this.Konechnost_Off_Rand != 2)
          return;
        this.Konechnost_Off.localScale = this.Uho_NewScale;
      }
    }

    /// <summary>
    /// Points the head at the copy's child, using forward plus HeadSpider_Vector as the up hint,
    /// then adds the correction angles.
    /// </summary>
    public void HeadSpider_Anim_Update()
    {
      this.HeadSpider.LookAt(this.HeadSpider_CopyNew_Child, Vector3.forward + this.HeadSpider_Vector);
      this.HeadSpider.eulerAngles += this.HeadSpider_Vector_Correct;
    }

    public void HeadSpider_Copy_Lerp()
    {
    }

    /// <summary>
    /// Applies a hit. CategoryGroup.x is the damage amount and y is a zone code: 1 gives head and
    /// body weight 1, 0 gives 0 and 1.5, 2 gives 0.5 and 0.5; other values keep the old weights. It
    /// also starts a chase, blocks attacks for 1 s, and may deform, stun, push, kill, play sounds
    /// and update the shader and UI.
    /// </summary>
    public void DamageFunc(Vector3 CategoryGroup)
    {
      if (this.DetailParticleOn)
        this.DetailParticle.Play();
      this.Agression_Start();
      if (this.Marker_Damage)
        this.StartCoroutine(this.Marker_Damage_Func());
      if ((double) CategoryGroup.y == 1.0)
      {
        this.Dam_Head_Pow = 1f;
        this.Dam_Body_Pow = 1f;
      }
      if ((double) CategoryGroup.y == 0.0)
      {
        this.Dam_Head_Pow = 0.0f;
        this.Dam_Body_Pow = 1.5f;
      }
      if ((double) CategoryGroup.y == 2.0)
      {
        this.Dam_Head_Pow = 0.5f;
        this.Dam_Body_Pow = 0.5f;
      }
      if (this.Agression_AfterShoot)
      {
        this.Agression_AfterShoot_ID = UnityEngine.Random.Range(0, 4);
        if (this.Agression_AfterShoot_ID == 2)
          this.Agression_On();
      }
      this.Damage_Impulse = 1f * this.DamageAnim_Power;
      if (!this.PauseAttack)
        this.StartCoroutine(this.PauseForAttack_Corut());
      // Life drops before any death check, and Life_Null then clamps it at 0.
      this.Life -= CategoryGroup.x;
      this.Nose_Deform = UnityEngine.Random.Range(0, 25);
      this.Life_Null();
      // On head hits from weapons 0..2, roll 3 deforms the first eye only if the second is not
      // already deformed, and roll 4 the reverse, so at most one eye is deformed this way.
      if ((this.Gun_ID == 0 || this.Gun_ID == 1 || this.Gun_ID == 2) && (double) CategoryGroup.y == 1.0)
      {
        if (this.Nose_Deform == 3 && this.Glaz2 && this.Glaz2.localScale != this.Uho_NewScale)
          this.Glaz1Deform_bool = true;
        if (this.Nose_Deform == 4 && this.Glaz1 && this.Glaz1.localScale != this.Uho_NewScale)
          this.Glaz2Deform_bool = true;
        this.EyeDamage();
      }
      // Weapon 0 head hits also deform the nose on 1, the first ear on 2 and the second ear on 3,
      // out of 25.
      if (this.Gun_ID == 0 && (double) CategoryGroup.y == 1.0)
      {
        if (this.Nose_Deform == 1)
          this.NoseDeform_bool = true;
        if (this.Nose_Deform == 2)
          this.UhoDeform_bool = true;
        if (this.Nose_Deform == 3)
          this.Uho2Deform_bool = true;
        this.EyeDamage();
      }
            this.Robot_Blood_Random_Small();
            this.ParticleSmoke_Check();
            if ((double) this.Life <= (double) this.Life_Ref_2 * 0.5 && this.Dead_Var == 1)
                this.MuravFire();
      // Death waits while either side of a grab or a stun is running; Life stays at 0 until a
      // later hit or explosion runs this check.
      if (!this.Zahvat && !this.Player_Controller.Zahvat && (!this.Damage_TimeOut && (double) this.Life <= 0.0))
      {
        this.NPC_SoundController.MashineLoop.Stop();
        if (this.DeadState_Special <= 0)
        {
                    this.Robot_Blood_Random_Dead();
                    this.StartCoroutine(this.Dead());
        }
      }
      this.TimeOut_ID = UnityEngine.Random.Range(0, this.TimeOut_ID_Variants);
      this.Damage_Otskok_ID = UnityEngine.Random.Range(0, 4);
      // Only hits outside a stun build the stun counter.
      if (!this.Damage_TimeOut)
      {
        ++this.TimeOut_ID_Can;
      }
      // A stun needs roll 2, at least TimeOut_ID_Can_predel counted hits, Life of 10 or more, an
      // enabled agent, and no throw, jump or grab.
      if (!this.Damage_TimeOut && this.TimeOut_ID == 2 && (this.TimeOut_ID_Can >= this.TimeOut_ID_Can_predel && !this.Shoot_Trash_State && !this.Jump_to_Player_Act) && ((double) this.Life >= 10.0 && !this.Zahvat) && (!this.Player_Controller.Zahvat && this.navAgent.enabled))
      {
        this.StartCoroutine(this.Damage_TimeOut_Set());
        this.TimeOut_ID_Can = 0;
      }
      // Half of the hits (roll 0 or 1 out of 0..3) start a push, unless one is already running.
      if (!this.Damage_TimeOut && (this.Damage_Otskok_ID == 0 && !this.BackPush || this.Damage_Otskok_ID == 1 && !this.BackPush))
      {
        this.StartCoroutine(this.Push_From_Damage_Corut());
        if (!this.Damage_TimeOut && !this.Jump_to_Player_Act && !this.Shoot_Trash_State)
          this.speedWalk_stop_no = 1f;
      }
      if ((double) this.Life >= 0.100000001490116)
        this.NPC_SoundController.CrySound();
      if ((double) this.Life <= 0.0)
        this.NPC_SoundController.DeadSound();
      if (this.MaterialForDamage_Control)
        this.MaterialFromDamage();
      this.TextLife_Set();
      this.TranslateLifeShkala();
    }

    /// <summary>
    /// Turns on the seventh unique effect object.
    /// </summary>
    public void MuravFire() => this.Effect_GO_Unical[6].SetActive(true);

    /// <summary>
    /// Shows Life on the text mesh only while it is active.
    /// </summary>
    public void TextLife_Set()
    {
      if (!this.TextLife || !this.TextLife.gameObject.activeSelf)
        return;
      this.TextLife.text = this.Life.ToString();
    }

    /// <summary>
    /// Clears the attack bools and blocks new attacks for 1 s.
    /// </summary>
    private IEnumerator PauseForAttack_Corut()
    {
      this.anim.SetBool(this.AttackAnim_state[0], false);
      this.anim.SetBool(this.AttackAnim_state[1], false);
      this.anim.SetBool(this.AttackAnim_state[2], false);
      if (this.Can_ChainAttack)
        this.anim.SetBool(this.AttackAnim_state[3], false);
      this.PauseAttack = true;
      yield return this.wfs_1;
      this.PauseAttack = false;
    }

    public void Dead_ForCut() => this.StartCoroutine(this.Dead());

    /// <summary>
    /// Death sequence, run once thanks to Dead_Started. It hides the look sound and health bar,
    /// lowers the battle score, ends smoke looping, releases a grab, then follows Dead_Var: 0
    /// ragdoll, 1 a scripted special death with scene sound and music, 2 the scene kill unless the
    /// player is dead.
    /// </summary>
    private IEnumerator Dead()
    {
      Buratino_Controller buratinoController = this;
      if (buratinoController.DeadState == 0 && !buratinoController.Dead_Started)
      {
        buratinoController.Dead_Started = true;
        if (buratinoController.LookSound)
          buratinoController.LookSound.gameObject.SetActive(false);
        buratinoController.LifeShkala_Off();
        if (buratinoController.Scene_Loaded && buratinoController.Scene_Loaded.CutSceneController.Battle_Score >= 1)
          buratinoController.Scene_Loaded.CutSceneController.Battle_Score_Minus(1);
        if (buratinoController.ParticleSmoke)
        {
          ParticleSystem.MainModule main = buratinoController.ParticleSmoke.main;
          main.loop = false;
        }
        buratinoController.Life = 0.0f;
        if (buratinoController.Zahvat && buratinoController.Player_Controller.Zahvat)
        {
          buratinoController.Player_Controller.Zahvat_Off_Func();
          buratinoController.NPC_SoundController.AlertZahvat_Stop();
          buratinoController.Zahvat = false;
        }
        if (buratinoController.Dead_Var == 0)
        {
          buratinoController.anim.enabled = false;
          buratinoController.EnemyRagdoll.Ragdoll_On();
          buratinoController.DeadState = 1;
        }
        if (buratinoController.Dead_Var == 1)
        {
          buratinoController.Scene_Loaded.CutSceneController.Sound[13].Play();
          buratinoController.SimpleAI_Off();
          buratinoController.Effect_GO_Unical[0].SetActive(true);
          buratinoController.Effect_GO_Unical[1].SetActive(true);
          buratinoController.Effect_GO_Unical[2].SetActive(true);
          buratinoController.Effect_GO_Unical[4].GetComponent<AudioSource>().Play();
          buratinoController.Effect_GO_Unical[5].GetComponent<AudioSource>().Play();
          buratinoController.Hard_Target_Mode = true;
          buratinoController.DeadState_Special = 1;
          buratinoController.anim.SetBool("Dead_Special", true);
          buratinoController.Scene_Loaded.CutSceneController.TriggerFinalDead.GetComponent<BoxCollider>().enabled = true;
          yield return buratinoController.wfs_1;
          buratinoController.Scene_Loaded.CutSceneController.Music[9].Play();
        }
        if (buratinoController.Dead_Var == 2)
        {
          buratinoController.DeadState_Special = 1;
          if (!buratinoController.Player_Controller.DamageController.Dead)
            buratinoController.Scene_Loaded.CutSceneController.SpiderMom_Kill();
        }
        if (buratinoController.GlazaOff)
          buratinoController.MaterialForDamage[1].SetFloat("_EmissionPower_Add", 0f);
        if (buratinoController.DeadSound)
          buratinoController.DeadSound.Play();
        if (buratinoController.Effect_GO.Length != 0)
        {
          foreach (GameObject gameObject in buratinoController.Effect_GO)
            gameObject.SetActive(false);
        }
        yield return buratinoController.wfs_05;
      }
    }

    /// <summary>
    /// Debug helper: colors the sprite red when the path bends more than 0.5 degrees one way and
    /// green the other way, and otherwise logs a message.
    /// </summary>
    public void RotateNaklon()
    {
      if (!this.navAgent.hasPath)
        return;
      float turnAngle = Vector3.SignedAngle(this.transform.forward, this.navAgent.desiredVelocity.normalized, Vector3.up);
      if ((double) turnAngle > 0.5)
        this._Sprite.color = Color.red;
      else if ((double) turnAngle < -0.5)
        this._Sprite.color = Color.green;
      else
        Debug.Log((object) "Движение прямо");
    }

    /// <summary>
    /// Marks the bot dead without the death coroutine: ragdoll material and tag changes, and
    /// Simple_AI turned off.
    /// </summary>
    public void Muravey_Kill()
    {
      this.DeadState = 1;
      this.EnemyRagdoll.Material_Off();
      this.EnemyRagdoll.ChangeTag();
      this.SimpleAI_Off();
    }

    public void SimpleAI_Off()
    {
      if (!this.gameObject.GetComponent<Simple_AI>())
        return;
      this.gameObject.GetComponent<Simple_AI>().enabled = false;
    }

    public void AttackFunc_FromTrigger() => this.StartCoroutine(this.AttackFunc());

    /// <summary>
    /// True unless hard target mode is on without HardTargetIgnore.
    /// </summary>
    public bool HardTargetMode_Check()
    {
      return !this.Hard_Target_Mode || this.Hard_Target_Mode && this.HardTargetIgnore;
    }

    /// <summary>
    /// One attack attempt. It advances the phase, may roll a grab, may start the fatality, and
    /// otherwise picks an attack animation. Attack_Pause then lasts 0.5 s plus the random pause.
    /// Update starts it every 0.3 s in reach, but its own gate requires no pause.
    /// </summary>
    private IEnumerator AttackFunc()
    {
      Buratino_Controller buratinoController = this;
      if (buratinoController.Attack_Phasa_Score)
      {
        ++buratinoController.Attack_Phasa;
        if (buratinoController.Attack_Phasa >= 3)
          buratinoController.Attack_Phasa = 0;
      }
      // The grab roll needs the player's camera within Zahvat_Target_dist of Zahvat_TargetDist,
      // raw sight, no block, no medic state, no dodge or push, phase 0 or 1, and the grab gates
      // open.
      if (buratinoController.Can_Zahvat && buratinoController.Can_Damage && (!buratinoController.Can_Zahvat_PauzeSmall && !buratinoController.Player_Controller.InventarController.MedicState && (buratinoController.Attack_Phasa <= 1 && !buratinoController.Player_Controller.HandsAnimator.GetBool("ToolBlock")) && ((double) Vector3.Distance(buratinoController.Player_Controller.PlayerCamera_TR.position, buratinoController.Zahvat_TargetDist.position) <= (double) buratinoController.Zahvat_Target_dist && !buratinoController.Zahvat && (!buratinoController.Player_Controller.DamageController.Dead && buratinoController.LookRaycast_Cash) && (!buratinoController.UvorotState && !buratinoController.BackPush && (buratinoController.HardTargetMode_Check() && !buratinoController.BackPush) && (!buratinoController.Attack_Pause && buratinoController.Can_Zahvat_Global)))))
      {
        if (!buratinoController.Zahvat_Absolute)
        {
          buratinoController.Zahvat_ID = UnityEngine.Random.Range(0, buratinoController.Zahvat_Veroyatnost);
          // A roll of 2 uses up one of the three needed grab successes. With Zahvat_Veroyatnost 4
          // that averages twelve grab-eligible attacks per grab.
          if (buratinoController.Zahvat_ID == 2)
          {
            buratinoController.Zahvat_Score--;
            if (buratinoController.Zahvat_Score <= 0 || buratinoController.Zahvat_Hard_FromMuravey)
            {
              buratinoController.StartCoroutine(buratinoController.Zahvat_On());
              buratinoController.Zahvat_Score = 3;
            }
          }
        }
        else
        {
          // Absolute mode counts every eligible attack, grabs on the third, then returns to
          // rolling.
          buratinoController.Zahvat_Score--;
          if (buratinoController.Zahvat_Score <= 0)
          {
            buratinoController.StartCoroutine(buratinoController.Zahvat_On());
            buratinoController.Zahvat_Absolute = false;
            buratinoController.Zahvat_Score = 3;
          }
        }
      }
      if (buratinoController.CanFatality && buratinoController.Fatality_ID == 4 && (!buratinoController.anim.GetBool("Fatality") && !buratinoController.Player_Controller.DamageController.Dead && !buratinoController.Zahvat))
      {
        buratinoController.Fatality_Func();
        buratinoController.anim.SetBool("Fatality", true);
      }
      if (!buratinoController.anim.GetBool("Fatality"))
      {
        buratinoController.Attack_Pause = true;
        foreach (string parameter in buratinoController.AttackAnim_state)
          buratinoController.anim.SetBool(parameter, false);
        // Pause 0..2 s and roll 0..6. Rolls 0–1 use state 0, 2–3 state 1, 4 state 2, 5–6 state 3
        // with chain attacks. Without chains, rolls 5–6 play nothing but still pause.
        buratinoController.AttackPause_Time = UnityEngine.Random.Range(0.0f, 2f);
        buratinoController.AttackAnim_ID = UnityEngine.Random.Range(0, 7);
        if (buratinoController.Attack_Alwaise)
        {
          buratinoController.AttackPause_Time = 1f;
          buratinoController.AttackAnim_ID = buratinoController.Can_ChainAttack ? UnityEngine.Random.Range(0, 7) : UnityEngine.Random.Range(0, 5);
        }
        if (!buratinoController.Zahvat && buratinoController.Attack_Phasa <= 1)
        {
          // A crouching player within foot reach replaces the roll with 10, which alternates
          // between the two foot attack triggers.
          if (buratinoController.Can_SitFootAttack && buratinoController.Player_Controller.SitState && (double) buratinoController.distance <= (double) buratinoController.navAgent.stoppingDistance + (double) buratinoController.Distance_Attack * 0.949999988079071)
            buratinoController.AttackAnim_ID = 10;
          if (buratinoController.AttackAnim_ID == 0 || buratinoController.AttackAnim_ID == 1)
          {
            buratinoController.anim.SetBool(buratinoController.AttackAnim_state[0], true);
            buratinoController.StartCoroutine(buratinoController.Can_Zahvat_PauzeSmall_Func());
          }
          if (buratinoController.AttackAnim_ID == 2 || buratinoController.AttackAnim_ID == 3)
          {
            buratinoController.anim.SetBool(buratinoController.AttackAnim_state[1], true);
            buratinoController.StartCoroutine(buratinoController.Can_Zahvat_PauzeSmall_Func());
          }
          if (buratinoController.AttackAnim_ID == 4)
          {
            buratinoController.anim.SetBool(buratinoController.AttackAnim_state[2], true);
            buratinoController.StartCoroutine(buratinoController.Can_Zahvat_PauzeSmall_Func());
          }
          if (buratinoController.Can_ChainAttack && (buratinoController.AttackAnim_ID == 5 || buratinoController.AttackAnim_ID == 6))
          {
            buratinoController.anim.SetBool(buratinoController.AttackAnim_state[3], true);
            buratinoController.StartCoroutine(buratinoController.Can_Zahvat_PauzeSmall_Func());
          }
          if (buratinoController.AttackAnim_ID == 10)
          {
            buratinoController.Attack_Foot_Var = !buratinoController.Attack_Foot_Var;
            if (buratinoController.Attack_Foot_Var)
              buratinoController.anim.SetTrigger("FootAttack");
            if (!buratinoController.Attack_Foot_Var)
              buratinoController.anim.SetTrigger("FootAttack2");
          }
        }
        // The attack turn is on for 0.5 s only when an attack bool was actually set.
        foreach (string parameter in buratinoController.AttackAnim_state)
        {
          if (buratinoController.anim.GetBool(parameter))
            buratinoController.FastRot = true;
        }
        yield return buratinoController.wfs_05;
        buratinoController.FastRot = false;
        yield return new WaitForSeconds(buratinoController.AttackPause_Time);
        buratinoController.Attack_Pause = false;
      }
    }

    /// <summary>
    /// Clears every attack bool.
    /// </summary>
    public void AttackFunc_Off()
    {
      foreach (string parameter in this.AttackAnim_state)
        this.anim.SetBool(parameter, false);
    }

    /// <summary>
    /// Rolls a run with chance 1 in Spontann_Run_Max, except during a stun. It clears the run
    /// permission roll first so RunOn accepts it.
    /// </summary>
    public void Spontann_Run_Func()
    {
      this.Spontann_Run_ID = UnityEngine.Random.Range(0, this.Spontann_Run_Max);
      if (this.Spontann_Run_ID != 0 || this.Damage_TimeOut)
        return;
      this.CanRun_ID = 0;
      this.RunOn();
    }

    /// <summary>
    /// Hands the player's pose and camera to this bot's transforms, turns off player control, and
    /// schedules the kill 3 s later.
    /// </summary>
    public void Fatality_Func()
    {
      this.Player_Controller.controller.enabled = false;
      this.Player_Controller.PlayerPoseTarget = this.Fatality_Hand;
      this.Player_Controller.CameraTarget = this.Neck_Root;
      this.Player_Controller.CameraControl = false;
      this.Player_Controller.PlayerPoseControl = false;
      this.StartCoroutine(this.Fatality_Dead());
    }

    /// <summary>
    /// After 3 s, deals 1000 damage if Can_Damage is set, shakes the camera and ends the fatality
    /// animation.
    /// </summary>
    private IEnumerator Fatality_Dead()
    {
            yield return new WaitForSeconds(3f);
      Debug.Log((object) "Fatality_Dead");
      if (this.Can_Damage)
        this.Player_Controller.DamageController.Damage_From_NPC(1000f);
      this.Player_Controller.MouseLook.CameraHit_Noise(2f);
      this.anim.SetBool("Fatality", false);
    }

    /// <summary>
    /// Picks the next wander point. targetRoll 2 or 4 aims at the player. With point lists, targetRoll 3 may pick
    /// a point within 6 m of a moving player. During a search, the point scatters within
    /// FindingDorveno_State_Razbros around the player.
    /// </summary>
    public void RandomTarget_Set()
    {
      // Normal wander roll; search mode uses the scatter at the end instead.
      if (!this.FindingDorveno_State && !this.FindingDorveno_State_Alwaise)
      {
        int targetRoll = UnityEngine.Random.Range(0, this.RandDorvenoFind_Max);
        this.distanceToTarget = 0.0f;
        Vector3 position = this.transform.position;
        if (!this.CanRandDorvenoFind)
          targetRoll = 0;
        if (this.Target_Point)
        {
          if (!this.Target_Point_NewVar)
          {
            // Picks a random list point. For roll 3, the loop keeps the last point within 6 units
            // of the player; on the default list this also needs a moving player.
            int index = UnityEngine.Random.Range(0, this.Target_Point_List.Length - 1);
            position = this.Target_Point_List[index].position;
            if (targetRoll == 3 && this.Check_PlayerSpeed())
            {
              for (int index1 = 0; index1 < this.Target_Point_List.Length; ++index1)
              {
                if ((double) Vector3.Distance(this.Player_Controller.gameObject.transform.position, this.Target_Point_List[index1].position) <= 6.0)
                  position = this.Target_Point_List[index1].position;
              }
            }
          }
          if (this.Target_Point_NewVar)
          {
            if (this.Target_Point_NewVar_Level == 0)
            {
              int index = UnityEngine.Random.Range(0, this.Target_Point_List1.Length - 1);
              position = this.Target_Point_List1[index].position;
              if (targetRoll == 3)
              {
                for (int index2 = 0; index2 < this.Target_Point_List1.Length; ++index2)
                {
                  if ((double) Vector3.Distance(this.Player_Controller.gameObject.transform.position, this.Target_Point_List1[index2].position) <= 6.0)
                    position = this.Target_Point_List1[index2].position;
                }
              }
            }
            if (this.Target_Point_NewVar_Level == 1)
            {
              int index = UnityEngine.Random.Range(0, this.Target_Point_List2.Length - 1);
              position = this.Target_Point_List2[index].position;
              if (targetRoll == 3)
              {
                for (int index3 = 0; index3 < this.Target_Point_List2.Length; ++index3)
                {
                  if ((double) Vector3.Distance(this.Player_Controller.gameObject.transform.position, this.Target_Point_List2[index3].position) <= 6.0)
                    position = this.Target_Point_List2[index3].position;
                }
              }
            }
            if (this.Target_Point_NewVar_Level == 2)
            {
              int index = UnityEngine.Random.Range(0, this.Target_Point_List3.Length - 1);
              position = this.Target_Point_List3[index].position;
              if (targetRoll == 3)
              {
                for (int index4 = 0; index4 < this.Target_Point_List3.Length; ++index4)
                {
                  if ((double) Vector3.Distance(this.Player_Controller.gameObject.transform.position, this.Target_Point_List3[index4].position) <= 6.0)
                    position = this.Target_Point_List3[index4].position;
                }
              }
            }
          }
          // The distance to the chosen point feeds the next wander delay.
          this.distanceToTarget = Vector3.Distance(this.gameObject.transform.position, position);
        }
        // Rolls 2 and 4 center on the player, overriding any list point.
        if ((targetRoll == 2 || targetRoll == 4) && this.Player_Controller)
        {
          position = this.Player_Controller.gameObject.transform.position;
          this.distanceToTarget = Vector3.Distance(this.gameObject.transform.position, this.Player_Controller.gameObject.transform.position);
        }
        if (this.Target_Point)
        {
          this.TargetRandom.position = position;
        }
        else
        {
          // Random box: x and z within ±RandomRazbros and y from −5 to +10 around the center, then
          // snapped to the NavMesh within 10 units when a point is found.
          this.TargetRandom.position = new Vector3(UnityEngine.Random.Range(position.x - this.RandomRazbros, position.x + this.RandomRazbros), UnityEngine.Random.Range(position.y - 5f, position.y + 10f), UnityEngine.Random.Range(position.z - this.RandomRazbros, position.z + this.RandomRazbros));
          Vector3 result;
          if (this.RandomPoint(this.TargetRandom.position, 10f, out result))
          {
            Debug.DrawRay(result, Vector3.up, Color.red, 2f);
            this.TargetRandom.position = result;
          }
          // For targetRoll 4 the point is redrawn around the player at 40% spread and is not snapped to
          // the NavMesh.
          if (targetRoll == 4)
            this.TargetRandom.position = new Vector3(UnityEngine.Random.Range(position.x - this.RandomRazbros * 0.4f, position.x + this.RandomRazbros * 0.4f), UnityEngine.Random.Range(position.y - 5f, position.y + 10f), UnityEngine.Random.Range(position.z - this.RandomRazbros * 0.4f, position.z + this.RandomRazbros * 0.4f));
        }
      }
      // During a search the point is scattered in x and z within FindingDorveno_State_Razbros of
      // the player, 0.5 above the player; with 2 that is a 4 by 4 square.
      if (!this.FindingDorveno_State && !this.FindingDorveno_State_Alwaise)
        return;
      Vector3 position1 = this.Player_Controller.gameObject.transform.position;
      this.TargetRandom.position = new Vector3(UnityEngine.Random.Range(position1.x - this.FindingDorveno_State_Razbros, position1.x + this.FindingDorveno_State_Razbros), position1.y + 0.5f, UnityEngine.Random.Range(position1.z - this.FindingDorveno_State_Razbros, position1.z + this.FindingDorveno_State_Razbros));
    }

    /// <summary>
    /// Forces confirmed sight for Timer_Lost without an alert.
    /// </summary>
    public void Target_Autolook()
    {
      this.LookRaycast_Cash = true;
      this.LookRaycast = true;
      this.LookRaycast_Timer = this.Timer_Lost;
    }

    /// <summary>
    /// Forces confirmed sight for Timer_Lost and switches to chasing, with an alert if the bot was
    /// wandering.
    /// </summary>
    public void Agression_Start()
    {
      this.LookRaycast_Cash = true;
      this.LookRaycast = true;
      this.LookRaycast_Timer = this.Timer_Lost;
      if (this.RandomTarget)
        this.Detect_Alert();
      this.RandomTarget = false;
    }

    /// <summary>
    /// Stun for 4 s: glitch light on, agent and hand trigger off, walking stopped. One roll in
    /// three picks the second timeout animation. Afterwards the grab is blocked for 1.5 s, and the
    /// head aim returns 2 s later.
    /// </summary>
    private IEnumerator Damage_TimeOut_Set()
    {
      if (!this.Damage_TimeOut && !this.Hard_Target_Mode)
      {
        this.HeadSpider_Anim_Rel_AfterTimeOut = false;
        this.LightGlitch.SetActive(true);
        this.Damage_TimeOut = true;
        this.TimeoutVar_ID = UnityEngine.Random.Range(0, 3);
        if (this.TimeoutVar_ID == 2)
          this.anim.SetFloat("TimeoutVar", 1f);
        else
          this.anim.SetFloat("TimeoutVar", 0.0f);
        this.anim.SetBool("TimeOut", true);
        this.speedWalk_stop_no = 0.0f;
        this.navAgent.enabled = false;
        this.Hand_AttackTrigger.enabled = false;
        yield return this.wfs_4;
        this.anim.SetBool("TimeOut", false);
        this.Damage_TimeOut = false;
        this.LightGlitch.SetActive(false);
        this.speedWalk_stop_no = 1f;
        this.navAgent.enabled = true;
        this.StartCoroutine(this.Can_Zahvat_PauzeSmall_Func());
        yield return new WaitForSeconds(2f);
        this.HeadSpider_Anim_Rel_AfterTimeOut = true;
      }
    }

    /// <summary>
    /// Eye damage. For model 0, a roll of 2 shows Eye1 if Eye2 is off and 3 shows Eye2 if Eye1 is
    /// off. For model 2, 2 shows the extra eye and 3 drops the rigid eye once: detached, physical,
    /// with its glow turned black.
    /// </summary>
    public void EyeDamage()
    {
      if (this.Variants_Bot == 0 && (this.Eye1 || this.Eye2))
      {
        this.Eye_DamageID = UnityEngine.Random.Range(0, 6);
        if (this.Eye_DamageID == 2 && !this.Eye2.activeSelf)
          this.Eye1.SetActive(true);
        if (this.Eye_DamageID == 3 && !this.Eye1.activeSelf)
          this.Eye2.SetActive(true);
      }
      if (this.Variants_Bot != 2 || !this.Eye_SCPKid && !this.Eye_SCPKid_Rigid)
        return;
      this.Eye_DamageID = UnityEngine.Random.Range(0, 6);
      if (this.Eye_SCPKid && this.Eye_DamageID == 2 && !this.Eye_SCPKid.activeSelf)
        this.Eye_SCPKid.SetActive(true);
      if (!this.Eye_SCPKid_Rigid || this.Eye_DamageID != 3 || this.Eye_SCPKid_Rigid.useGravity)
        return;
      this.Eye_SCPKid_Rigid.useGravity = true;
      this.Eye_SCPKid_Rigid.isKinematic = false;
      this.Eye_SCPKid_Rigid.gameObject.GetComponent<SphereCollider>().enabled = true;
      this.Eye_SCPKid_Rigid.gameObject.transform.parent = (Transform) null;
      this.Eye_SCPKid_Rigid.gameObject.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", Color.black);
    }

    /// <summary>
    /// Bends the upper leg bones back and the lower bones forward on z by the smoothed offset ×
    /// Leg_Offset. The other Leg_IK methods below use other axes and scales.
    /// </summary>
    public void Leg_IK_Buratino()
    {
      this.Leg_L_cash = this.Leg_L_1.localEulerAngles;
      this.Leg_L_cash.z -= this.Dist_L_lerp * this.Leg_Offset;
      this.Leg_L_1.localEulerAngles = this.Leg_L_cash;
      this.Leg_R_cash = this.Leg_R_1.localEulerAngles;
      this.Leg_R_cash.z -= this.Dist_R_lerp * this.Leg_Offset;
      this.Leg_R_1.localEulerAngles = this.Leg_R_cash;
      this.Leg_L_cash = this.Leg_L_2.localEulerAngles;
      this.Leg_L_cash.z += this.Dist_L_lerp * this.Leg_Offset;
      this.Leg_L_2.localEulerAngles = this.Leg_L_cash;
      this.Leg_R_cash = this.Leg_R_2.localEulerAngles;
      this.Leg_R_cash.z += this.Dist_R_lerp * this.Leg_Offset;
      this.Leg_R_2.localEulerAngles = this.Leg_R_cash;
    }

    /// <summary>
    /// Same bend as Leg_IK_Buratino on z, with the upper bones scaled by 0.8 and the lower by 1.3.
    /// </summary>
    public void Leg_IK_Teacher()
    {
      this.Leg_L_cash = this.Leg_L_1.localEulerAngles;
      this.Leg_L_cash.z -= (float) ((double) this.Dist_L_lerp * (double) this.Leg_Offset * 0.800000011920929);
      this.Leg_L_1.localEulerAngles = this.Leg_L_cash;
      this.Leg_R_cash = this.Leg_R_1.localEulerAngles;
      this.Leg_R_cash.z -= (float) ((double) this.Dist_R_lerp * (double) this.Leg_Offset * 0.800000011920929);
      this.Leg_R_1.localEulerAngles = this.Leg_R_cash;
      this.Leg_L_cash = this.Leg_L_2.localEulerAngles;
      this.Leg_L_cash.z += (float) ((double) this.Dist_L_lerp * (double) this.Leg_Offset * 1.30000004768372);
      this.Leg_L_2.localEulerAngles = this.Leg_L_cash;
      this.Leg_R_cash = this.Leg_R_2.localEulerAngles;
      this.Leg_R_cash.z += (float) ((double) this.Dist_R_lerp * (double) this.Leg_Offset * 1.30000004768372);
      this.Leg_R_2.localEulerAngles = this.Leg_R_cash;
    }

    /// <summary>
    /// The 0.8 and 1.3 split on the x axis.
    /// </summary>
    public void Leg_IK_Muravey()
    {
      this.Leg_L_cash = this.Leg_L_1.localEulerAngles;
      this.Leg_L_cash.x -= (float) ((double) this.Dist_L_lerp * (double) this.Leg_Offset * 0.800000011920929);
      this.Leg_L_1.localEulerAngles = this.Leg_L_cash;
      this.Leg_R_cash = this.Leg_R_1.localEulerAngles;
      this.Leg_R_cash.x -= (float) ((double) this.Dist_R_lerp * (double) this.Leg_Offset * 0.800000011920929);
      this.Leg_R_1.localEulerAngles = this.Leg_R_cash;
      this.Leg_L_cash = this.Leg_L_2.localEulerAngles;
      this.Leg_L_cash.x += (float) ((double) this.Dist_L_lerp * (double) this.Leg_Offset * 1.30000004768372);
      this.Leg_L_2.localEulerAngles = this.Leg_L_cash;
      this.Leg_R_cash = this.Leg_R_2.localEulerAngles;
      this.Leg_R_cash.x += (float) ((double) this.Dist_R_lerp * (double) this.Leg_Offset * 1.30000004768372);
      this.Leg_R_2.localEulerAngles = this.Leg_R_cash;
    }

    /// <summary>
    /// Three legs on y: the upper bones add the offset, the lower bones take 1.5 times it away.
    /// </summary>
    public void Leg_IK_Spider()
    {
      this.Leg_L_cash = this.Leg_L_1.localEulerAngles;
      this.Leg_L_cash.y += this.Dist_L_lerp * this.Leg_Offset;
      this.Leg_L_1.localEulerAngles = this.Leg_L_cash;
      this.Leg_R_cash = this.Leg_R_1.localEulerAngles;
      this.Leg_R_cash.y += this.Dist_R_lerp * this.Leg_Offset;
      this.Leg_R_1.localEulerAngles = this.Leg_R_cash;
      this.Leg_B_cash = this.Leg_B_1.localEulerAngles;
      this.Leg_B_cash.y += this.Dist_B_lerp * this.Leg_Offset;
      this.Leg_B_1.localEulerAngles = this.Leg_B_cash;
      this.Leg_L_cash = this.Leg_L_2.localEulerAngles;
      this.Leg_L_cash.y -= (float) ((double) this.Dist_L_lerp * (double) this.Leg_Offset * 1.5);
      this.Leg_L_2.localEulerAngles = this.Leg_L_cash;
      this.Leg_R_cash = this.Leg_R_2.localEulerAngles;
      this.Leg_R_cash.y -= (float) ((double) this.Dist_R_lerp * (double) this.Leg_Offset * 1.5);
      this.Leg_R_2.localEulerAngles = this.Leg_R_cash;
      this.Leg_B_cash = this.Leg_B_2.localEulerAngles;
      this.Leg_B_cash.y -= (float) ((double) this.Dist_B_lerp * (double) this.Leg_Offset * 1.5);
      this.Leg_B_2.localEulerAngles = this.Leg_B_cash;
    }

    /// <summary>
    /// Sets the agent velocity to the normalized direction from the player to _direct, times
    /// _power. While the player walks freely, 0.33 s of accumulated push time starts a chase.
    /// </summary>
    public void Push_From_Player(Vector3 _direct, float _power)
    {
      if (this.Zahvat)
        return;
      Vector3 normalized = (_direct - this.Player_Controller.PlayerSelf_TR.position).normalized;
      this.navAgent.velocity = normalized * _power;
      if (!this.PushAgression || !this.Player_Controller.PlayerPoseControl || (this.Player_Controller.InCar || this.Player_Controller.InventarController.InLocker) || !this.Player_Controller.controller.enabled)
        return;
      this.Timer_PushAgression += Time.deltaTime;
      if ((double) this.Timer_PushAgression < 0.330000013113022)
        return;
      this.Agression_Start();
      this.Timer_PushAgression = 0.0f;
    }

    /// <summary>
    /// Each frame during BackPush, the velocity is forward × NavMesh_Velocity.y.
    /// </summary>
    public void Push_From_Damage()
    {
      this.moveDirection = this.transform.TransformDirection(Vector3.forward);
      this.navAgent.velocity = this.moveDirection * this.NavMesh_Velocity.y;
    }

    /// <summary>
    /// Push for 0.2 s with the damage trigger. With Otskok_Interval, the next push is blocked for
    /// 1.5 s.
    /// </summary>
    private IEnumerator Push_From_Damage_Corut()
    {
      if (this.CanOtskok)
      {
        this.BackPush = true;
        this.anim.SetTrigger("Damage");
        if (this.Otskok_Interval)
          this.StartCoroutine(this.Otskok_Pause());
        yield return this.wfs_02;
        this.BackPush = false;
      }
    }

    private IEnumerator Otskok_Pause()
    {
      this.CanOtskok = false;
      yield return this.wfs_15;
      this.CanOtskok = true;
    }

    /// <summary>
    /// Dodge. It needs a held weapon within range, no push, dodge, hard target mode or grab. A ray
    /// on the −UvorotVec side that hits within 1.2 units cancels it. Otherwise a side animation
    /// plays, turning slows to 10, and UvorotState lasts Uvorot_time.
    /// </summary>
    private IEnumerator Uvorot_Corut()
    {
      if (this.Check_Weapon_andDist() && !this.BackPush && (!this.UvorotState && this.Uvorot_Can) && (!this.Hard_Target_Mode && !this.Zahvat))
      {
        this.UvorotVecInt = UnityEngine.Random.Range(0, 4);
        if (this.UvorotVecInt == 0 || this.UvorotVecInt == 1)
          this.UvorotVec = 1f;
        else
          this.UvorotVec = -1f;
        Vector3 origin = this.transform.position + new Vector3(0.0f, 0.5f, 0.0f);
        float dodgeSide;
        if (Physics.Raycast(origin, this.transform.TransformDirection(Vector3.right * -this.UvorotVec), out this.hit_LookRaycast, this.LookTarget_dist, (int) this.LookRay_Mask))
        {
          Debug.DrawLine(origin, this.hit_LookRaycast.point, Color.red);
          dodgeSide = (double) Vector3.Distance(origin, this.hit_LookRaycast.point) > 1.20000004768372 ? this.UvorotVec : 0.0f;
        }
        else
          dodgeSide = this.UvorotVec;
        if ((double) dodgeSide == 1.0 || (double) dodgeSide == -1.0)
        {
          if ((double) dodgeSide == 1.0)
            this.anim.SetTrigger("Uvorot_L");
          if ((double) dodgeSide == -1.0)
            this.anim.SetTrigger("Uvorot_R");
          this.navAgent.angularSpeed = 10f;
          this.UvorotRandom = this.Player_Controller.InventarController.ToolState ? UnityEngine.Random.Range(0.1f, this.Uvorot_ToolMax) : UnityEngine.Random.Range(0.5f, this.Uvorot_GunMax);
          this.UvorotState = true;
          yield return new WaitForSeconds(this.Uvorot_time);
          this.UvorotState = false;
          this.navAgent.angularSpeed = this.NavMesh_Angular;
        }
      }
    }

    /// <summary>
    /// Dodge velocity: the side vector × NavMesh_Velocity.x × Uvorot_speed × UvorotRandom. For
    /// example 3 × 1 × 0.7 = 2.1 units per second. Walk_Speed is held at 1.
    /// </summary>
    public void Uvorot()
    {
      this.moveDirection = this.transform.TransformDirection(Vector3.right * this.UvorotVec);
      this.navAgent.velocity = this.moveDirection * this.NavMesh_Velocity.x * this.Uvorot_speed * this.UvorotRandom;
      this.anim.SetFloat("Walk_Speed", 1f);
    }

    public void MuraveyChainSound() => this.SoundStepsScript.ChainSound();

    public void StepDust1_Play()
    {
      if (!this.StepDust_Can)
        return;
      this.StepDust1.Play();
    }

    public void StepDust2_Play()
    {
      if (!this.StepDust_Can)
        return;
      this.StepDust2.Play();
    }

    public void StepDust3_Play()
    {
      if (!this.StepDust_Can)
        return;
      this.StepDust3.Play();
    }

    /// <summary>
    /// Step sound. The category is 3 by default and 2 over SnowTerrain within 3 units below.
    /// Strength is factSpeed × power × 3.
    /// </summary>
    public void StepSound(float power, int _ID)
    {
      this.SoundStepsScript.Step_Category = 3;
      if (this.SoundStepsScript && this.StepCategory_Raycast && (Physics.Raycast(this.StepCategory_Raycast.position, this.StepCategory_Raycast.TransformDirection(Vector3.down), out this.hit_StepCategory, 3f, (int) this.StepCategory_Mask) && this.hit_StepCategory.collider.CompareTag("SnowTerrain")))
        this.SoundStepsScript.Step_Category = 2;
      if (!this.SoundStepsScript)
        return;
      this.SoundStepsScript.PlaySound(this.factSpeed * power * 3f, _ID);
    }

    public void ServoSound() => this.NPC_SoundController.ServoSound();

    public void ServoAttackSound() => this.NPC_SoundController.ServoAttackSound();

    /// <summary>
    /// True when the player holds a tool, gun or Uzi and the bot is chasing with raw sight within
    /// Dist_Predel_Fast + 2 (halved with a tool: 3.5 at 5), not pausing and not stunned.
    /// </summary>
    private bool Check_Weapon_andDist()
    {
      if (this.Player_Controller.InventarController.ToolState || this.Player_Controller.InventarController.GunState || this.Player_Controller.InventarController.UziState)
      {
        float distanceLimit = this.Dist_Predel_Fast + 2f;
        if (this.Player_Controller.InventarController.ToolState)
          distanceLimit *= 0.5f;
        if (!this.RandomTarget && this.LookRaycast_Cash && ((double) this.distance <= (double) distanceLimit && !this.Attack_Pause) && !this.Damage_TimeOut)
          return true;
      }
      return false;
    }

    /// <summary>
    /// The player's attack input triggers a dodge on roll 1: 1 in 2 with Uvorot_Hard, otherwise 1
    /// in 3.
    /// </summary>
    public void Attack_FromDorveno()
    {
      int dodgeRoll = 0;
      if (this.Uvorot_Hard)
        dodgeRoll = UnityEngine.Random.Range(0, 2);
      if (!this.Uvorot_Hard)
        dodgeRoll = UnityEngine.Random.Range(0, 3);
      if (dodgeRoll != 1)
        return;
      this.StartCoroutine(this.Uvorot_Corut());
    }

    /// <summary>
    /// Drops confirmed sight at once and switches to wandering.
    /// </summary>
    public void Target_Lost()
    {
      this.LookRaycast = false;
      this.RandomTarget = true;
      Debug.Log((object) "Target_Lost !!!!!!!!!! ");
    }

    /// <summary>
    /// After 2 s, drops both sight flags and switches to wandering.
    /// </summary>
    private IEnumerator Target_Lost_Corut()
    {
      yield return new WaitForSeconds(2f);
      this.LookRaycast = false;
      this.RandomTarget = true;
      this.LookRaycast_Cash = false;
      Debug.Log((object) "Target_Lost_Corut !!!!!!!!!! ");
    }

    /// <summary>
    /// Snow hit, only while the ray sees the player: the effect shows at full size and opacity,
    /// blocks sight hits while active, and the target is lost after 2 s.
    /// </summary>
    public void Snow_On()
    {
      if (!this.LookRaycast_Cash)
        return;
      this.Snow.SetActive(true);
      this.Snow.transform.localScale = this.SnowSize;
      this.Snow_Alpha = 1f;
      this.Snow_Color.a = this.Snow_Alpha;
      this.SnowRenderer.material.SetColor("_Color", this.Snow_Color);
      this.StartCoroutine(this.Target_Lost_Corut());
    }

    public void Snow_Off_Fast()
    {
      if (!this.Snow)
        return;
      this.Snow.SetActive(false);
    }

    /// <summary>
    /// Starts a search once. RandomTarget_Set runs before the flag is set, so this first point
    /// comes from the normal wander roll unless FindingDorveno_State_Alwaise is on. The search ends
    /// after 8..12 s.
    /// </summary>
    public void Finding_Dorveno()
    {
      if (this.FindingDorveno_State)
        return;
      this.RandomTarget_Set();
      this.StartCoroutine(this.Finding_Dorveno_Corut());
      this.FindingDorveno_State = true;
    }

    private IEnumerator Finding_Dorveno_Corut()
    {
      float Timer = UnityEngine.Random.Range(8f, 12f);
      yield return new WaitForSeconds(Timer);
      this.FindingDorveno_State = false;
    }

    /// <summary>
    /// Foot IK on the IK_Simple components is on while none of the first three attack bools is set,
    /// and off during those attacks.
    /// </summary>
    public void IK_Simple_Set()
    {
      if (!this.anim.GetBool(this.AttackAnim_state[0]) && !this.anim.GetBool(this.AttackAnim_state[1]) && !this.anim.GetBool(this.AttackAnim_state[2]))
      {
        if (this.IK_SimpleR)
          this.IK_SimpleR.FootIK = true;
        if (this.IK_SimpleL)
          this.IK_SimpleL.FootIK = true;
        if (!this.IK_SimpleB)
          return;
        this.IK_SimpleB.FootIK = true;
      }
      else
      {
        if (this.IK_SimpleR)
          this.IK_SimpleR.FootIK = false;
        if (this.IK_SimpleL)
          this.IK_SimpleL.FootIK = false;
        if (!this.IK_SimpleB)
          return;
        this.IK_SimpleB.FootIK = false;
      }
    }

    /// <summary>
    /// Ends a locker approach and restores the stopping distance.
    /// </summary>
    public void LockerTarget_Abort()
    {
      this.LockerDetect = false;
      this.navAgent.stoppingDistance = this.stopping_Distance_Cash;
    }

    /// <summary>
    /// Targets the player's locker and stops only 0.05 from its pose.
    /// </summary>
    public void LockerTarget()
    {
      this.Locker_Enemy_Pose = this.Player_Controller.InventarController.Locker_Enemy_Pose;
      this.Locker_Component = this.Player_Controller.InventarController.Locker_Component;
      this.LockerDetect = true;
      this.navAgent.stoppingDistance = 0.05f;
    }

    /// <summary>
    /// Starts an empty-locker check at the current locker pose.
    /// </summary>
    public void LockerTarget_Random()
    {
      this.Locker_CheckHolost = true;
      this.LockerDetect = true;
      this.navAgent.stoppingDistance = 0.05f;
    }

    /// <summary>
    /// Locker take sequence. After 0.01 s the locker is told to take the player, or to open empty.
    /// The animation ends after 1 s and the approach after 1 s more, with a further 1 s pause
    /// before another take. A real take ends in a chase.
    /// </summary>
    private IEnumerator Enemy_TakeUs_Corut()
    {
      this.TakeUs = true;
      this.TakeUsPause = true;
      ++this.LockerAct_ID;
      if (!this.Locker_CheckHolost)
      {
        this.anim.SetBool("TakeUs", true);
        if (this.Player_Controller.CutSceneController.MusicForLocker)
          this.Player_Controller.CutSceneController.MusicForLocker.Play();
      }
      if (this.Locker_CheckHolost)
        this.anim.SetBool("LockerHolost", true);
      yield return new WaitForSeconds(0.01f);
      if (!this.Locker_CheckHolost)
      {
        this.TakeUs = true;
        this.Locker_Component.Enemy_TakeUs();
      }
      if (this.Locker_CheckHolost)
        this.Locker_Component.Enemy_HolostOpen();
      this.anim.SetBool("LockerHolost", false);
      yield return new WaitForSeconds(1f);
      this.anim.SetBool("TakeUs", false);
      yield return new WaitForSeconds(1f);
      this.StartCoroutine(this.TakeUsPause_Corut());
      this.TakeUs = false;
      this.LockerDetect = false;
      this.navAgent.stoppingDistance = this.stopping_Distance_Cash;
      if (!this.Locker_CheckHolost)
        this.Agression_Start();
      this.anim.SetBool("LockerHolost", false);
      this.Locker_CheckHolost = false;
    }

    /// <summary>
    /// Counts down at three times frame time and then rerolls Locker_AutoDetect_ID (0..9) and a new
    /// 0.5..3 s delay.
    /// </summary>
    public void Check_For_Locker_Window()
    {
      this.Locker_AutoDetect -= Time.deltaTime * 3f;
      if ((double) this.Locker_AutoDetect > 0.0)
        return;
      this.Locker_AutoDetect_ID = UnityEngine.Random.Range(0, 10);
      this.Locker_AutoDetect = UnityEngine.Random.Range(0.5f, 3f);
    }

    /// <summary>
    /// Reacts on the check where the player enters a locker. If the bot saw the player within about
    /// 0.2 s and is within 12 units, it targets the locker. Otherwise it loses sight, wanders,
    /// hears the player if within 10, and holds that point for 6..10 s.
    /// </summary>
    public void Check_For_Locker()
    {
      if (this.Player_Controller.InventarController.InLocker)
      {
        this.Check_For_Locker_Window();
      }
      if (!this.InLocker && this.Player_Controller.InventarController.InLocker)
      {
        if (this.LookRaycast_Locker && (double) this.distance <= 12.0)
        {
          if (this.Player_Controller.InventarController.InLocker)
            this.LockerTarget();
          Debug.Log((object) " Заметил как мы прячемся ");
        }
        else if (this.Player_Controller.InventarController.InLocker)
        {
          this.LookRaycast = false;
          this.RandomTarget = true;
          if ((double) this.distance <= 10.0)
            this.BotHear(this.Player_Controller.gameObject.transform.position);
          this.RandomTransformSet_Timer = UnityEngine.Random.Range(6f, 10f);
                    Debug.Log((object) " Неееее  Заметил как мы прячемся NO NO NO NO NO ");
        }
      }
      this.InLocker = this.Player_Controller.InventarController.InLocker;
    }

    /// <summary>
    /// Alert on being spotted, skipped if the player is dead or the bot has under 1 Life. The
    /// glitch plays for the first three of every ten alerts, once per sighting. The alert sound
    /// needs Detect_Alert_Can.
    /// </summary>
    public void Detect_Alert()
    {
      if (this.Player_Controller.DamageController.Dead || (double) this.Life < 1.0)
        return;
      if (!this.Detect_Alert_Glitch && this.Player_Controller)
      {
        if (this.GlitchEffect_Can)
        {
          ++this.Detect_Alert_Glitch_Timer;
          if (this.Detect_Alert_Glitch_Timer <= 3)
            this.Player_Controller.Glitch_Effect_Part_Play();
          if (this.Detect_Alert_Glitch_Timer >= 10)
            this.Detect_Alert_Glitch_Timer = 0;
        }
        this.Detect_Alert_Glitch = true;
      }
      if (!this.Detect_Alert_Can)
        return;
      this.NPC_SoundController.Detect_Alert();
    }

    /// <summary>
    /// Danger music is on while chasing with sight within 25, near a locker with the player inside
    /// within 15, or searching within 25, and off otherwise. Bots with under 1 Life leave it
    /// unchanged.
    /// </summary>
    public void Danger_Music_Set()
    {
      if ((double) this.Life < 1.0)
        return;
              if (this.LookRaycast && (double)this.distance <= 25.0 && !this.RandomTarget ||
                  this.Player_Controller.InventarController.InLocker && (double)this.distance <= 15.0 ||
                      (double)this.distance <= 25.0 && this.FindingDorveno_State)
        this.Player_Controller.CutSceneController.Danger_Music_On();
      else
        this.Player_Controller.CutSceneController.Danger_Music_Off();
    }

    public void Sound_VoiceClick_Play()
    {
      this.NPC_SoundController.Sound_VoiceClick_Play();
    }

    /// <summary>
    /// Editor context menu action: fills Target_Point_List with every object tagged NPC_Point.
    /// </summary>
    [ContextMenu("_Target_Point_List")]
    private void _Target_Point_List()
    {
      this.Target_Point_ListGO = UnityEngine.GameObject.FindGameObjectsWithTag("NPC_Point");
      this.Target_Point_List = new Transform[this.Target_Point_ListGO.Length];
      for (int index = 0; index < this.Target_Point_List.Length; ++index)
        this.Target_Point_List[index] = this.Target_Point_ListGO[index].transform;
    }

    /// <summary>
    /// Lowers the agent's base offset by level each call; repeated calls add up.
    /// </summary>
    public void NavMesh_Offset(float level) => this.navAgent.baseOffset -= level;

    public void Life_Null()
    {
      if ((double) this.Life > 0.0)
        return;
      this.Life = 0.0f;
    }

    /// <summary>
    /// Explosion damage in three distance bands by Radius thirds. With Life_Ref 100 and power 1
    /// they remove 66.7, 50 and 28.6 (SpiderMom 20, 15 and 8.6). The inner band may kill outright,
    /// and the outer band never kills, leaving 2.
    /// </summary>
    public void Damage_From_Explode(float Dist, float Radius, int _FastDead, float powerEnemy)
    {
      if ((double) Dist <= (double) Radius / 3.0)
      {
                if ((this.CanDead_Explode || (double) this.Life <= 5.0) && _FastDead == 1)
        {
          this.Spawn_Robot_Blood(2);
          this.StartCoroutine(this.Dead());
        }
        else if (!this.CanDead_Explode && (double) this.Life >= 5.09999990463257 || _FastDead == 0)
        {
          if (!this.SpiderMom)
            this.Life -= this.Life_Ref / 1.5f * powerEnemy;
          if (this.SpiderMom)
            this.Life -= (float) ((double) this.Life_Ref / 1.5 * 0.300000011920929) * powerEnemy;
          this.Life_Null();
          this.Reaction_Damage();
          this.ParticleSmoke_Check();
          if ((double) this.Life <= 0.0)
          {
            this.Robot_Blood_Random_Dead();
            this.StartCoroutine(this.Dead());
          }
        }
      }
      if ((double) Dist >= (double) Radius / 3.0 && (double) Dist <= (double) Radius / 1.5)
      {
        if (!this.SpiderMom)
          this.Life -= this.Life_Ref / 2f * powerEnemy;
        if (this.SpiderMom)
          this.Life -= (float) ((double) this.Life_Ref / 2.0 * 0.300000011920929) * powerEnemy;
        this.Life_Null();
        this.Reaction_Damage();
        this.ParticleSmoke_Check();
        if ((double) this.Life <= 0.0)
        {
          this.Robot_Blood_Random_Dead();
          this.StartCoroutine(this.Dead());
        }
      }
      if ((double) Dist >= (double) Radius / 1.5 && (double) Dist <= (double) Radius)
      {
        if (!this.SpiderMom)
          this.Life -= this.Life_Ref / 3.5f * powerEnemy;
        if (this.SpiderMom)
          this.Life -= (float) ((double) this.Life_Ref / 3.5 * 0.300000011920929) * powerEnemy;
        this.Life_Null();
        this.Reaction_Damage();
        this.ParticleSmoke_Check();
        if ((double) this.Life <= 0.0)
          this.Life = 2f;
      }
      this.TranslateLifeShkala();
    }

    /// <summary>
    /// Refreshes the player's enemy bar while it is visible and LifeForShkala is at least 1.
    /// </summary>
    public void TranslateLifeShkala()
    {
      if (!this.ShkalaMode || (double) this.LifeForShkala < 1.0 || !(this.Player_Controller) || !this.Player_Controller.InventarController.Heal_Enemy_Shkala_Parent.activeSelf)
        return;
      this.Player_Controller.InventarController.SetEnemyShkala();
    }

    /// <summary>
    /// Hides the enemy bar under the same conditions.
    /// </summary>
    public void LifeShkala_Off()
    {
      if (!this.ShkalaMode || (double) this.LifeForShkala < 1.0 || !(this.Player_Controller) || !this.Player_Controller.InventarController.Heal_Enemy_Shkala_Parent.activeSelf)
        return;
      this.Player_Controller.InventarController.Heal_Enemy_Shkala_Off();
    }

    /// <summary>
    /// Explosion recoil: vectors 30, weights 1, impulse 2, plus a push.
    /// </summary>
    public void Reaction_Damage()
    {
      this.Dam_Body_Vector = 30f;
      this.Dam_Head_Vector = 30f;
      this.Dam_Head_Pow = 1f;
      this.Dam_Body_Pow = 1f;
      this.Damage_Impulse = 2f;
      this.StartCoroutine(this.Push_From_Damage_Corut());
    }

    /// <summary>
    /// The first call records Life as 100%, and later levels are 1 − Life / Life_FirstDamage. For
    /// example, first 80 and now 40 gives 0.5. DamageFunc calls it after subtracting, so the first
    /// hit shows 0.
    /// </summary>
    public void MaterialFromDamage()
    {
      if (!this.FirstDamage)
      {
        this.Life_FirstDamage = this.Life;
        this.PercentLife = this.Life_FirstDamage / 100f;
        this.FirstDamage = true;
      }
      this.DamageLevelMat = (float) ((100.0 - (double) this.Life / (double) this.PercentLife) / 100.0);
      foreach (Material material in this.MaterialForDamage)
        material.SetFloat("_DamageLevel", this.DamageLevelMat);
    }

    /// <summary>
    /// One in three deaths spawns the large decal.
    /// </summary>
    public void Robot_Blood_Random_Dead()
    {
      if (UnityEngine.Random.Range(0, 3) != 2)
        return;
      this.Spawn_Robot_Blood(2);
    }

    /// <summary>
    /// One in three hits spawns a small decal while the count allows it, and plays the blood
    /// particles if present.
    /// </summary>
    public void Robot_Blood_Random_Small()
    {
      if (UnityEngine.Random.Range(0, 3) != 2)
        return;
      if (this.Number_Of_Small_Decal <= this.Number_Of_Small_Decal_Max)
      {
        this.Spawn_Robot_Blood(0);
        ++this.Number_Of_Small_Decal;
      }
      if (!this.BloodParticle)
        return;
      this.BloodParticle.Play();
    }

    /// <summary>
    /// Spawns a decal 1 unit above the bot, rotated 90 degrees on x, with a random yaw of ±60.
    /// </summary>
    public void Spawn_Robot_Blood(int VarDecal)
    {
      UnityEngine.Object.Instantiate<GameObject>(this.BloodDecal[VarDecal], new Vector3(this.transform.position.x, this.transform.position.y + 1f, this.transform.position.z), Quaternion.identity).transform.eulerAngles = new Vector3(90f, UnityEngine.Random.Range(-60f, 60f), 0.0f);
    }

    /// <summary>
    /// Smoke starts at Life 10 or less, or for SpiderMom at a third of LifeForShkala.
    /// </summary>
    public void ParticleSmoke_Check()
    {
      if (!this.SpiderMom && (double) this.Life <= 10.0 && this.ParticleSmoke)
        this.ParticleSmoke.Play();
      if (!this.SpiderMom || (double) this.Life > (double) this.LifeForShkala / 3.0 || !this.ParticleSmoke)
        return;
      this.ParticleSmoke.Play();
    }

    /// <summary>
    /// Plays the jump animation once per off-mesh link, re-arming when the agent leaves it.
    /// </summary>
    public void OffMesh_Link_detect()
    {
      if (!this.Can_offMesh_Jump)
        return;
      if (this.navAgent.isOnOffMeshLink && !this.offMesh_Jump)
      {
        this.anim.SetTrigger("Robot_Jump");
        this.offMesh_Jump = true;
      }
      if (!this.navAgent.isOnOffMeshLink && this.offMesh_Jump)
        this.offMesh_Jump = false;
    }

    /// <summary>
    /// Moves across the current off-mesh link by lerping from start to end, with t scaled by 1.5 so
    /// it arrives at about two thirds of the computed duration. It then snaps to the end and
    /// completes the link.
    /// </summary>
    private IEnumerator MoveAcrossNavMeshLink()
    {
      Buratino_Controller buratinoController = this;
      OffMeshLinkData data = buratinoController.navAgent.currentOffMeshLinkData;
      buratinoController.navAgent.updateRotation = false;
      buratinoController.anim.SetTrigger("Robot_Jump");
      Vector3 startPos = buratinoController.navAgent.transform.position;
      Vector3 endPos = data.endPos + Vector3.up * buratinoController.navAgent.baseOffset;
      float duration = (endPos - startPos).magnitude / buratinoController.navAgent.velocity.magnitude;
      float t = 0.0f;
      float tStep = 1f / duration;
      while ((double) t < 1.0)
      {
        buratinoController.transform.position = Vector3.Lerp(startPos, endPos, t * 1.5f);
        buratinoController.navAgent.destination = buratinoController.transform.position;
        t += tStep * Time.deltaTime;
        yield return (object) null;
      }
      buratinoController.transform.position = endPos;
      buratinoController.navAgent.updateRotation = true;
      buratinoController.navAgent.CompleteOffMeshLink();
      buratinoController.MoveAcrossNavMeshesStarted = false;
    }

    private IEnumerator Marker_Damage_Func()
    {
      this.Marker_Damage.SetActive(true);
      yield return new WaitForSeconds(1f);
      this.Marker_Damage.SetActive(false);
    }

    private IEnumerator TakeUsPause_Corut()
    {
      yield return new WaitForSeconds(1f);
      this.TakeUsPause = false;
    }

    /// <summary>
    /// A lit flashlight within range pulls the bot toward the player through BotHear, which ignores
    /// it while the bot already sees the player.
    /// </summary>
    public void Flashlight_Detect_Check()
    {
      if (!this.Player_Controller || !this.Player_Controller.InventarController.PhonarGO.activeSelf || (!this.Player_Controller.CanPhonarBotLook || this.Damage_TimeOut || (this.DeadState == 1 || (double) this.distance > (double) this.Flashlight_Detect_Dist)))
        return;
      this.BotHear(this.Player_Controller.gameObject.transform.position);
    }

    /// <summary>
    /// The player counts as moving at a speed of at least 0.9.
    /// </summary>
    public bool Check_PlayerSpeed() => (double) this.Player_Controller.FactPlayerSpeed >= 0.899999976158142;

    /// <summary>
    /// Grab start. It checks both sides, freezes the agent, prepares the player and plays the grab
    /// animations. After 0.3 s the screams start; after 1 s more, if nothing changed, the player is
    /// bound to this bot, otherwise the player's grab start is cancelled. The limit counter is
    /// lowered either way.
    /// </summary>
    private IEnumerator Zahvat_On()
    {
      Buratino_Controller buratinoController = this;
      if (!buratinoController.anim.GetBool("Zahvat") && !buratinoController.Player_Controller.DamageController.Dead && (!buratinoController.Damage_TimeOut && buratinoController.DeadState == 0 && buratinoController.Player_Controller.Can_Zahvat) && (buratinoController.Player_Controller.Tool_Action == null && !buratinoController.Player_Controller.DamageController.God_Mode && !buratinoController.Hard_Target_Mode))
      {
        buratinoController.navAgent.speed = 0.0f;
        buratinoController.Player_Controller.InventarDorvenoOff();
        buratinoController.Player_Controller.ZahvatStartFunc();
        buratinoController.Player_Controller.IconItem_Off();
        buratinoController.Player_Controller.Vibro_Gamepad.Vibro_Car_Big();
        buratinoController.Zahvat = true;
        buratinoController.ZahvatTimer = 0.0f;
        buratinoController.ZahvatTimer_Predel = 6f;
        if (!buratinoController.Can_Zahvat_QTE)
          buratinoController.ZahvatTimer_Predel = 3f;
        buratinoController.CanMovie = false;
        buratinoController.Player_Controller.ReloadAbort();
        buratinoController.Player_Controller.CameraAnimator.SetBool("Zahvat", true);
        buratinoController.anim.SetBool("Zahvat", true);
        buratinoController.anim.SetBool(buratinoController.AttackAnim_state[0], false);
        buratinoController.anim.SetBool(buratinoController.AttackAnim_state[1], false);
        buratinoController.anim.SetBool(buratinoController.AttackAnim_state[2], false);
        buratinoController.ZahvatDorvenoScreamDanger = false;
        yield return new WaitForSeconds(0.3f);
        if (buratinoController.DeadState == 0 && !buratinoController.Hard_Target_Mode)
        {
          buratinoController.Player_Controller.InventarController.PlayerBusy = true;
          buratinoController.Player_Controller.Player_SoundController.ZahvatScream_1();
          buratinoController.NPC_SoundController.AlertZahvat_Play();
          buratinoController.Player_Controller.SitState = false;
          yield return new WaitForSeconds(1f);
          buratinoController.Player_Controller.SitState = false;
          if (!buratinoController.Player_Controller.DamageController.Dead && !buratinoController.Damage_TimeOut && (buratinoController.DeadState == 0 && buratinoController.Player_Controller.Can_Zahvat && !buratinoController.Hard_Target_Mode))
          {
            buratinoController.Player_Controller.BuratinoController = buratinoController.gameObject.GetComponent<Buratino_Controller>();
            buratinoController.Player_Controller.Zahvat = true;
            buratinoController.Player_Controller.InventarController.MedicState_ToGun = 0;
            buratinoController.Player_Controller.Can_Zahvat = false;
            buratinoController.Player_Controller.VignetScreenOn();
            buratinoController.Player_Controller.Zahvat_Shkala = 0.0f;
            if (buratinoController.Can_Zahvat_QTE)
            {
              buratinoController.Player_Controller.Zahvat_Shkala = 0.0f;
              buratinoController.Player_Controller.E_Button_Text_Descript.text = buratinoController.Player_Controller.SubtitlesInterface.InGame_Inteface[8];
              buratinoController.Player_Controller.E_Button_Block.SetActive(true);
            }
          }
          else
            buratinoController.Player_Controller.ZahvatStart = false;
          if (buratinoController.Zahvat_Limit)
            --buratinoController.Zahvat_Limit_ID;
        }
      }
    }

    /// <summary>
    /// Puts the player at Zahvat_Hand with the camera on Zahvat_Look, turning off player control
    /// and inventory.
    /// </summary>
    public void Zahvat_Player_Transform()
    {
      this.Player_Controller.InventarController.InventarReset();
      this.Player_Controller.InventarController.CanInventar = false;
      this.Player_Controller.SitState = false;
      this.Player_Controller.controller.enabled = false;
      this.Player_Controller.PlayerPoseTarget = this.Zahvat_Hand;
      this.Player_Controller.CameraTarget = this.Zahvat_Look;
      this.Player_Controller.CameraControl = false;
      this.Player_Controller.PlayerPoseControl = false;
      this.Player_Controller.PoseLerpSpeed = 4f;
      this.Player_Controller.CameraLerpSpeed = 4f;
    }

    /// <summary>
    /// One button press: small camera shake and one QTE push on the player.
    /// </summary>
    public void Zahvat_Push_Score()
    {
      this.Player_Controller.MouseLook.CameraHit_Noise(UnityEngine.Random.Range(0.01f, 0.3f));
      this.Player_Controller.Zahvat_QTE_Push();
    }

    public void Zahvat_Off_FromPlayer() => this.StartCoroutine(this.Zahvat_Off());

    /// <summary>
    /// Release. It gives control back to the player at once and pushes them back; 0.3 s later the
    /// bot is freed and the player's item is restored.
    /// </summary>
    private IEnumerator Zahvat_Off()
    {
      this.anim.SetBool("Zahvat", false);
      this.ZahvatTimer = 0.0f;
      this.Player_Controller.CameraAnimator.SetBool("Zahvat", false);
      this.Player_Controller.HandsAnimator.ResetTrigger("ReloadAbort");
      this.Player_Controller.Zahvat_Off();
      this.Player_Controller.E_Button_Block.SetActive(false);
      this.Player_Controller.controller.enabled = true;
      this.Player_Controller.PushBack(1f);
      this.Player_Controller.InventarController.CanInventar = true;
      this.Player_Controller.InventarController.PlayerBusy = false;
      this.Player_Controller.PoseLerpSpeed = 1f;
      this.Player_Controller.CameraLerpSpeed = 1f;
      this.Player_Controller.CameraControl = true;
      this.Player_Controller.PlayerPoseControl = true;
      this.NPC_SoundController.AlertZahvat_Stop();
      this.StartCoroutine(this.Can_Zahvat_PauzeSmall_Func());
      yield return new WaitForSeconds(0.3f);
      this.ZahvatTimer = 0.0f;
      this.Zahvat = false;
      this.CanMovie = true;
      this.Player_Controller.ZahvatStart = false;
      this.Player_Controller.HardJump_noDamage(4f);
      this.Player_Controller.Zahvat_Off_RestartItemInHand();
      this.Player_Controller.InventarController.CanInventar = true;
      this.Player_Controller.InventarController.PlayerBusy = false;
    }

    /// <summary>
    /// Release after the grab kill, returning camera and pose control; the bot is freed after 0.3
    /// s.
    /// </summary>
    private IEnumerator Zahvat_Off_AfterDead()
    {
      Buratino_Controller buratinoController = this;
      buratinoController.anim.SetBool("Zahvat", false);
      buratinoController.ZahvatTimer = 0.0f;
      buratinoController.Player_Controller.CameraAnimator.SetBool("Zahvat", false);
      buratinoController.Player_Controller.Zahvat_Off();
      buratinoController.Player_Controller.E_Button_Block.SetActive(false);
      buratinoController.Player_Controller.CameraControl = true;
      buratinoController.Player_Controller.PlayerPoseControl = true;
      yield return new WaitForSeconds(0.3f);
      buratinoController.ZahvatTimer = 0.0f;
      buratinoController.Zahvat = false;
      buratinoController.CanMovie = true;
      buratinoController.Player_Controller.HardJump_noDamage(4f);
    }

    /// <summary>
    /// Grab kill: the kill animation, then after 0.5 s 1000 damage if Can_Damage is set, a camera
    /// shake and the release.
    /// </summary>
    private IEnumerator Zahvat_Dead()
    {
      Buratino_Controller buratinoController = this;
      buratinoController.ZahvatTimer = 0.0f;
      buratinoController.anim.SetTrigger("Zahvat_Kill");
      yield return buratinoController.wfs_05;
      if (buratinoController.Can_Damage)
        buratinoController.Player_Controller.DamageController.Damage_From_NPC(1000f);
      buratinoController.Player_Controller.MouseLook.CameraHit_Noise(3f);
       buratinoController.StartCoroutine(buratinoController.Zahvat_Off_AfterDead());
    }

    /// <summary>
    /// Every 0.5..2 s it rolls whether to shoot: 1 in 3, or 1 in 12 with Shoot_Final_Random. While
    /// Shooting it calls the shoot script every frame with a fresh target id 0..2. A failed final
    /// roll keeps the previous Shooting value.
    /// </summary>
    public void Shoot_Func()
    {
      if (this.ShootScript.BuratinoController == null)
        this.ShootScript.BuratinoController = this.gameObject.GetComponent<Buratino_Controller>();
      this.Shoot_Timer -= Time.deltaTime;
      if ((double) this.Shoot_Timer <= 0.0)
      {
        this.Shoot_ID = (float) UnityEngine.Random.Range(0, 3);
        if ((double) this.Shoot_ID == 2.0)
        {
          if (this.Shoot_Final_Random)
          {
            this.Shoot_FinalID = UnityEngine.Random.Range(0, 4);
            if (this.Shoot_FinalID == 2)
              this.Shooting = true;
          }
          else
            this.Shooting = true;
          if (this.RandomStop)
            this.StopWalk();
        }
        else
        {
          this.Shooting = false;
          this.PlayWalk();
        }
        this.Shoot_Timer = UnityEngine.Random.Range(0.5f, 2f);
      }
      this.ShootTargetID = UnityEngine.Random.Range(0, 3);
      if (!this.Shooting || (double) this.Life < 0.0199999995529652)
        return;
      this.ShootScript.Shoot_Func(this.LookRaycast_Cash, this.Target, this.ShootTargetID, true, 1f);
    }

    /// <summary>
    /// Stops walking two times in three.
    /// </summary>
    public void StopWalk()
    {
      if (UnityEngine.Random.Range(0, 3) == 1)
        return;
      this.RandomStop_Fact = true;
      this.speedWalk_stop_no = 0.0f;
    }

    /// <summary>
    /// Resumes walking on 0 or 1 out of 0..3, stops otherwise.
    /// </summary>
    public void StopWalk_NoShoot()
    {
      int walkRoll = UnityEngine.Random.Range(0, 4);
      if (walkRoll == 0 || walkRoll == 1)
      {
        this.PlayWalk();
      }
      else
      {
        this.RandomStop_Fact = true;
        this.speedWalk_stop_no = 0.0f;
      }
    }

    public void PlayWalk()
    {
      this.speedWalk_stop_no = 1f;
      this.RandomStop_Fact = false;
    }

    /// <summary>
    /// Disables the agent for Timer seconds.
    /// </summary>
    public void TimerNavMesh_On(float Timer)
    {
      this.navAgent = this.gameObject.GetComponent<NavMeshAgent>();
      this.navAgent.enabled = false;
      this.StartCoroutine(this.TimerNavMesh_On_Corut(Timer));
    }

    private IEnumerator TimerNavMesh_On_Corut(float Timer)
    {
      yield return new WaitForSeconds(Timer);
      this.navAgent.enabled = true;
    }

    /// <summary>
    /// Sends the agent to Hard_Target and resumes walking. When not walking it runs, and RunLerp
    /// rises by 8 per second until it passes 1.
    /// </summary>
    public void HardTarget_Set()
    {
      this.speedWalk_stop_no = 1f;
      this.navAgent.destination = this.Hard_Target.position;
      if (this.HardTarget_Walk)
        this.Run = false;
      if (this.HardTarget_Walk)
        return;
      this.Run = true;
      if ((double) this.RunLerp > 1.0)
        return;
      this.RunLerp += Time.deltaTime * 8f;
    }

    /// <summary>
    /// Enters hard target mode unless stunned, dead, jumping, grabbing or already in it.
    /// </summary>
    public void Hard_Target_Mode_On()
    {
      if (this.Damage_TimeOut || this.DeadState == 1 || (this.Jump_to_Player_Act || this.Zahvat) || this.Hard_Target_Mode)
        return;
      this.Hard_Target_Mode = true;
    }

    /// <summary>
    /// Clears the first three trails.
    /// </summary>
    public void ClearTrail()
    {
      this._Trail[0].Clear();
      this._Trail[1].Clear();
      this._Trail[2].Clear();
    }

    /// <summary>
    /// The coroutine's first part runs before DeadState becomes 1, so the death still happens;
    /// afterwards Life is 0 and DeadState is 1.
    /// </summary>
    public void Dead_FormLoad()
    {
      this.StartCoroutine(this.Dead());
      this.Life = 0.0f;
      this.DeadState = 1;
    }

    /// <summary>
    /// Plays one of four clips at a pitch of 0.9..1.1.
    /// </summary>
    public void SvarkaSoundPlay()
    {
      this.SvarkaSoundID = UnityEngine.Random.Range(0, 4);
      this.SvarkaSound.clip = this.SvarkaSoundClip[this.SvarkaSoundID];
      this.SvarkaSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
      this.SvarkaSound.Play();
    }

    public void SvarkaPlay()
    {
      this.Svarka.Play();
      this.SvarkaSoundPlay();
    }

    /// <summary>
    /// Plays the effect one time in four.
    /// </summary>
    public void SvarkaPlay_Rand()
    {
      if (UnityEngine.Random.Range(0, 4) != 2)
        return;
      this.Svarka.Play();
      this.SvarkaSoundPlay();
    }

    /// <summary>
    /// Ignored once below 1. When hits bring it to 0 or less, the first time deals 40 damage with
    /// zone code 0 (body weight 1.5) and shows the particles. For example, 20 life and 8 per shot
    /// bursts on the third shot.
    /// </summary>
    public void Ballon1_Damage(float Damage_Level_FromGun)
    {
      if ((double) this.Ballon1_Life < 1.0)
        return;
      this.Ballon1_Life -= Damage_Level_FromGun;
      if ((double) this.Ballon1_Life > 0.0 || this.Ballon1_Particle.activeSelf)
        return;
      this.CategoryGroupCash.x = 40f;
      this.CategoryGroupCash.y = 0.0f;
      this.DamageFunc(this.CategoryGroupCash);
      this.Ballon1_Particle.SetActive(true);
    }

    public void Ballon2_Damage(float Damage_Level_FromGun)
    {
      if ((double) this.Ballon2_Life < 1.0)
        return;
      this.Ballon2_Life -= Damage_Level_FromGun;
      if ((double) this.Ballon2_Life > 0.0 || this.Ballon2_Particle.activeSelf)
        return;
      this.CategoryGroupCash.x = 40f;
      this.CategoryGroupCash.y = 0.0f;
      this.DamageFunc(this.CategoryGroupCash);
      this.Ballon2_Particle.SetActive(true);
    }

    /// <summary>
    /// Sight range factor by difficulty: 0 gives 0.8, 1 gives 1, 2 gives 1.4. Other values keep the
    /// current factor.
    /// </summary>
    public void Look_Dist_Difficult(int DifID)
    {
      if (DifID == 0)
        this.LookTarget_dist_Diff = 0.8f;
      if (DifID == 1)
        this.LookTarget_dist_Diff = 1f;
      if (DifID != 2)
        return;
      this.LookTarget_dist_Diff = 1.4f;
    }

    public void InWaterOn() => this.SoundStepsScript.Step_Water = 1;

    public void InWaterOff() => this.SoundStepsScript.Step_Water = 0;

    /// <summary>
    /// Raises the grab hand by 0.16 per call; repeated calls add up.
    /// </summary>
    public void ZahvatPoint_Up()
    {
      this.ZahvatCashPose = this.Zahvat_Hand.position;
            this.ZahvatCashPose.y += 0.16f;
      this.Zahvat_Hand.position = this.ZahvatCashPose;
    }

    /// <summary>
    /// Keeps search mode on for 10 s.
    /// </summary>
    public void FindDorvenoOnTimer() => this.StartCoroutine(this.FindDorvenoOnTimerCorut());

    private IEnumerator FindDorvenoOnTimerCorut()
    {
      this.FindingDorveno_State = true;
      yield return new WaitForSeconds(10f);
      this.FindingDorveno_State = false;
    }

    /// <summary>
    /// Forces the speed values to 1 and resets lastPosition, so the next tick measures movement
    /// from here.
    /// </summary>
    public void SpeedForAnimStable()
    {
      this.factSpeed_cashUpdate = 1f;
      this.factSpeed_cash = 1f;
      this.factSpeed = this.factSpeed_cash * 10f;
      this.lastPosition = this.transform.position;
    }

    /// <summary>
    /// Switches the agent to the same fixed agent type id used in FreezeStart_Function.
    /// </summary>
    public void AgentType_River() => this.navAgent.agentTypeID = 1479372276;

    /// <summary>
    /// Freeze. It switches the agent type, shows the freeze eyes, turns on BotFreeze and its
    /// collider, mutes the machine loop, and disables Simple_AI and this component. Coroutines keep
    /// running on a disabled component, so NavMesh_Correction still toggles the agent.
    /// </summary>
    public void FreezeStart_Function()
    {
      this.navAgent.agentTypeID = 1479372276;
      this.KidGlazaFreeze.SetActive(true);
      this.anim.SetBool("BotFreeze", true);
      this.BotFreeze.enabled = true;
      this.FreezeMode = true;
      this.FreezeMode_ForKonechnost = true;
      this.BotFreeze.gameObject.GetComponent<SphereCollider>().enabled = true;
      this.NPC_SoundController.MashineLoop.mute = true;
      this.SimpleAI.enabled = false;
      this.enabled = false;
      this.StartCoroutine(this.NavMesh_Correction());
    }

    /// <summary>
    /// Enables the agent for 0.4 s, then disables it.
    /// </summary>
    private IEnumerator NavMesh_Correction()
    {
      this.navAgent.enabled = true;
      yield return new WaitForSeconds(0.4f);
      this.navAgent.enabled = false;
    }

    /// <summary>
    /// Replaces the agent with a new one of agent type 3. The new agent starts with default
    /// settings, and the pose is saved before and written back after.
    /// </summary>
    public void ChangeNavMesh_Agent()
    {
      Vector3 position = this.transform.position;
      Quaternion rotation = this.transform.rotation;
      UnityEngine.Object.DestroyImmediate(this.gameObject.GetComponent<NavMeshAgent>());
      this.gameObject.AddComponent<NavMeshAgent>();
      this.navAgent = this.gameObject.GetComponent<NavMeshAgent>();
      this.navAgent.agentTypeID = 3;
      this.transform.position = position;
      this.transform.rotation = rotation;
    }

    /// <summary>
    /// Unfreeze: restores the eyes, sound, animation and Simple_AI, and re-enables the agent after
    /// 1.5 s.
    /// </summary>
    public void UnFreezeStart_Function()
    {
      this.FreezeMode = false;
      this.KidGlazaFreeze.SetActive(false);
      this.NPC_SoundController.SoundUnfreazeAlert.Play();
      this.anim.SetBool("BotFreeze", false);
      this.NPC_SoundController.MashineLoop.mute = false;
      this.SimpleAI.enabled = true;
      this.StartCoroutine(this.ControllerOn_FromFreeze());
    }

    private IEnumerator ControllerOn_FromFreeze()
    {
      yield return new WaitForSeconds(1.5f);
      this.navAgent.enabled = true;
    }
  }
