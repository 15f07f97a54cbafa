/*
 * Runs one enemy that public bools configure as a RobotHelper steered by a NavMeshAgent, a Komar
 * flown by Rigidbody forces, a Spider or a Dog. Update drives several separate countdowns: every
 * 0.3 s it picks a destination and a laser roll, every 2–4 s a random event, every 0.1 s it
 * refreshes the player distance and casts the look ray, and every 2–5 s it picks a wandering
 * point. LookRaycast_Func turns ray hits into the LookFact and Random_Target state, and that state
 * decides chasing, laser animation and shooting. DamageFunc, Damage_From_Explode and
 * KamikadzeExplode lower Life or set DeadState to 1, which gates most per-frame behaviour, and the
 * Dead coroutine runs the death sequence. Player references come from the inspector, from
 * TranslatePlayer or FastLookUs, or from Find_GO looking up the Scene_Loaded object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class Spider_Enemy : MonoBehaviour
{
	[Header("   Category ________________________________________________________")]
	public bool RobotHelper = true;

	public GameObject Vehicle3_GO;

	public GameObject PlayerCamera_GO;

	public GameObject[] ChangeTagGO;

	/// <summary>
	/// Cached waits reused by the coroutines below instead of creating a new WaitForSeconds on
	/// every yield.
	/// </summary>
	private readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);

	private readonly WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);

	private readonly WaitForSeconds wfs_04 = new WaitForSeconds(0.4f);

	private readonly WaitForSeconds wfs_08 = new WaitForSeconds(0.8f);

	private readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);

	private readonly WaitForSeconds wfs_2 = new WaitForSeconds(2f);

	private readonly WaitForSeconds wfs_6 = new WaitForSeconds(6f);

	/// <summary>
	/// Speed multiplier for RobotHelper in Target_SetDestination: 0 gives 0.75, 1 gives 0.9, 2
	/// gives 1.1; any other value leaves navAgent.speed unchanged.
	/// </summary>
	public int Diff = 1;

	public PlayerController PlayerCont_Cash;

	/// <summary>
	/// Countdown for the destination and laser roll in Update; it starts at 0.2 but is reset to 0.3
	/// after each firing.
	/// </summary>
	public float updateTarget_Timer = 0.2f;

	/// <summary>
	/// Beyond this player distance LateUpdate returns before any wheel, tilt, propeller or head
	/// work.
	/// </summary>
	public float LateUpdate_Dist = 80f;

	/// <summary>
	/// Seconds the RobotHelper laser object has been active; Update hides it at 0.7, and laser
	/// damage needs at least 0.14.
	/// </summary>
	private float LaserTime;

	/// <summary>
	/// True for 1 s after a hit taken while wandering unseen; while true, Update forces LookFact on
	/// and Random_Target off.
	/// </summary>
	private bool FastLook_WhenAttack_Mode;

	/// <summary>
	/// Delay in Dead before the Animator is disabled for Dead_Var 0; AnimaOff_AfterDead2 is the
	/// matching delay after the ragdoll in DeadAnim.
	/// </summary>
	public float AnimaOff_AfterDead = 0.1f;

	public float AnimaOff_AfterDead2 = 0.01f;

	/// <summary>
	/// False for the first second after each enable, and the RobotHelper death sound plays only
	/// when it is true.
	/// </summary>
	public bool CanSound;

	/// <summary>
	/// Shared movement goal written by Random_Target_Set, Random_Hunt_Set, Target_SetDestination
	/// and Komar_NeKamikadze_Set, and read by the NavMeshAgent and by Komar_Move.
	/// </summary>
	public Vector3 Target_ForNavMesh;

	/// <summary>
	/// Working copy of Target_ForNavMesh with Komar_PlayerTargetOffset added on x and z.
	/// </summary>
	private Vector3 Target_ForNavMesh_Komar;

	public Transform Target_Player;

	public Transform PlayerBody;

	public PlayerController Player_Controller;

	public Key_Manager KeyManager;

	public SceneLoaded Scene_Loaded;

	public Enemy_Ragdoll EnemyRagdoll;

	public bool CanPushCar;

	public BoxCollider HelperBox;

	public bool Komar;

	[Header("   Komar_Param ________________________________________________________")]
	public bool Komar_Kamikadze = true;

	public bool Komar_CanFly;

	public bool Spider;

	public bool Dog;

	public bool Komar_Shoot;

	public bool HardKomarFly;

	public Rigidbody Komar_RB;

	/// <summary>
	/// Cleared when a mine is dropped and set again by SpawnMina about 6.4 s later, so drops cannot
	/// overlap.
	/// </summary>
	public bool MinaReady = true;

	/// <summary>
	/// Values below 0.1, such as the default -1, keep the Explode_Script's own damage; only larger
	/// values override it in Komar_MinaSbros.
	/// </summary>
	public float MinaExplode_EnemyDamage = -1f;

	public float MinaExplode_PlayerDamage = -1f;

	/// <summary>
	/// Random_Target_Set clamps wandering points to this; AttackVysota is the height above the
	/// player used by Komar_NeKamikadze_Set.
	/// </summary>
	public float MaxVysota = 15f;

	public float AttackVysota = 10f;

	public float KomarSpeed_Base = 1f;

	private int id_i;

	public Transform Stabilizator;

	private Vector3 TR_Stabilizator;

	private float KomarSpeedFact = 1f;

	private float Komar_DistTarget;

	public GameObject KamikadzeLightParent;

	public GameObject KamikadzeLight;

	public GameObject KomarMina;

	/// <summary>
	/// Seconds spent approaching in the non-kamikaze, non-shooting Komar mode; a mine may drop once
	/// it reaches 3, and wandering resets it to 0.
	/// </summary>
	private float MinaCanSbros;

	public Explode_Script ExplodeScript;

	public Komar_Mina_Explode KomarMinaExplode;

	/// <summary>
	/// Random x and z offset of up to ±20 set after each mine, which Update eases back to 0 at a
	/// rate of 3 per second.
	/// </summary>
	public Vector3 Komar_PlayerTargetOffset;

	public GameObject KomarBody;

	private Quaternion targetRotationKomar;

	public Vector3 KomarVintRot = Vector3.zero;

	public Transform KomarVint;

	public GameObject KomarMarker;

	[Header("   Dog ________________________________________________________")]
	public Transform DogGun;

	[Header("   Spider_Param ________________________________________________________")]
	public Transform[] Spider_FootTarget;

	public Spider_Foot SpiderFoot;

	public Transform Spider_FootRays;

	public GameObject[] FastIK;

	[Header("   Shoot ________________________________________________________")]
	public Shoot_Script ShootScript;

	public bool Shooting;

	/// <summary>
	/// Shoot_ID is the 0–3 roll in Shoot_Func; ShootTargetID is a fresh 0–2 roll each frame passed
	/// to the shoot script.
	/// </summary>
	private int Shoot_ID;

	private int ShootTargetID;

	private float Shoot_Timer = 0.5f;

	/// <summary>
	/// Aim point near the player chosen by MoveTarget_For_Shooter; shooting Komars and HardKomarFly
	/// pull toward it.
	/// </summary>
	public Vector3 TargetBeforePlayer;

	private int _TargetPlayer_ID;

	public bool BloodScreenRandom;

	/// <summary>
	/// Flipped on each laser hit when BloodScreenRandom is set, so the blood effect shows on every
	/// second damaging hit.
	/// </summary>
	private bool BloodScreenRandom_State;

	public bool HardShooting;

	[Header("   NavMesh ________________________________________________________")]
	public NavMeshAgent navAgent;

	/// <summary>
	/// Speed_Level (0.4 wandering, 1 chasing) and Speed_Stop (0 during the locator event) both
	/// multiply into navAgent.speed.
	/// </summary>
	public float Speed_Level = 1f;

	public float Speed_Stop = 1f;

	private float SpeedCash;

	[Header("   Random_Hunting ________________________________________________________")]
	public bool Random_Hunt;

	/// <summary>
	/// Drained at five times frame time inside Target_SetDestination; once it falls to half of its
	/// last reset value, Random_Hunt_Set moves the chase point.
	/// </summary>
	public float Random_Hunt_Timer = 2f;

	public float Random_Hunt_Timer_Ref = 2f;

	private float Random_Hunt_TimerCash = 2f;

	/// <summary>
	/// Cycles downward from 6 and wraps from -1 to 7; on the value 2 the hunt spread is tripled
	/// through multiply.
	/// </summary>
	private int Random_Hunt_ID = 6;

	private float multiply = 1f;

	public int Random_Event_ID;

	private int Random_Event_ID_Cash;

	private float dist_Time_Update = 0.1f;

	/// <summary>
	/// Distance to PlayerBody, refreshed every 0.1 s by Dist_Update_target and used for attack,
	/// laser, step-sound and LateUpdate ranges.
	/// </summary>
	public float distance_Target = 0.1f;

	[Header("   Random_Target ________________________________________________________")]
	public bool Can_look_Player = true;

	public bool Random_Target = true;

	public float randomDist = 8f;

	/// <summary>
	/// Scales the x and z spread of Random_Hunt_Set around the player.
	/// </summary>
	public float Ubegaet_Dist = 1f;

	/// <summary>
	/// Decremented on each Random_Target_Set; after it reaches 0 it becomes 6, so the sequence is
	/// 5,4,3,2,1,6,5,... and on 4 and 2 the wander point restarts from the current position.
	/// </summary>
	private int Random_Target_ID = 6;

	private float Random_Target_timer = 2f;

	private float Random_Timer = 2f;

	[Header("   Attack ________________________________________________________")]
	public bool CanAttack = true;

	public bool LaserHard = true;

	public bool CanLaser = true;

	public float AttackDist = 0.3f;

	public bool LaserAttack_Hard = true;

	public float LaserCanDist = 4f;

	[Header("  Damage to Player ________________________________________________________")]
	public float Damage_FromNPC = 5f;

	public float Damage_FromNPC_Shoot = 5f;

	[Header("   HardTarget ________________________________________________________")]
	public bool HardTarget_Mode;

	public Transform HardTarget;

	public float LookDistance = 30f;

	/// <summary>
	/// LostTimer counts down from LostTime while the ray sees something other than the player;
	/// LookLost fires when it reaches 0.
	/// </summary>
	private float LostTimer = 0.5f;

	public float LostTime = 0.5f;

	public bool CanLost = true;

	public float KomarSpeed_Var = 1f;

	private float RotateKomarSpeed = 1f;

	private float KomarSpeed = 1f;

	/// <summary>
	/// Rolled every 0.3 s: 0–5 for the lite laser and 0–3 for the hard one, so the value 2 that
	/// starts a laser animation has a 1 in 6 or 1 in 4 chance.
	/// </summary>
	private int Laser_Shoot;

	public bool LaserPrerivanie;

	public Animator Anim;

	public LineRenderer Laser;

	private Vector3 Target_ForLaser;

	private Vector3 Target_ForLaser_Fin;

	/// <summary>
	/// Counter advanced by LaserTarget_Set and wrapped from 20 to 0; LaserDraw22 opens the beam
	/// only on some of its values.
	/// </summary>
	public int LaserID;

	private RaycastHit hit_LaserRaycast;

	private Vector3 LaserRay_Offset;

	public bool Shoot_Bool;

	private RaycastHit hit_Komar_Visota;

	private RaycastHit hit_Komar_Visota_2;

	public Transform LaserPart_TR;

	public ParticleSystem LaserPart_Part;

	[Header("   Look ________________________________________________________")]
	public GameObject LookMarker;

	private RaycastHit hit_LookRaycast;

	public LayerMask LookRay_Mask;

	public Transform LookRaycas_TR;

	public Transform LookRaycas_TR_Inst;

	public Transform LookTargetTR;

	public float Naklon_Power = 1f;

	private float LookTimer;

	public bool LookFact;

	public float Head_Offset = 1f;

	public float Head_RotatePower = 1f;

	public float Head_look;

	/// <summary>
	/// Target for Head_look: 1 after LookDetect, 0 after LookLost; LateUpdate eases Head_look
	/// toward it.
	/// </summary>
	private float Head_look_Ref;

	public float CarCrush_KM = 20f;

	[Header("   Wheel ________________________________________________________")]
	public Transform Wheel_Sphere;

	private Vector3 Wheel_Sphere_Cash;

	public Vector3 FactSpeed;

	public float FactSpeed_Sum;

	[Header("   Naklon ________________________________________________________")]
	public Transform Naklon_Bone;

	public Vector3 Naklon_Bone_Cash;

	private GameObject Naklon_Marker;

	private Transform Naklon_Marker_TR;

	private float distance_Naklon;

	public float distance_Naklon_Fin;

	private Vector3 Naklon_Vector3;

	[Header("   Head_Look ________________________________________________________")]
	public Transform Head_Look;

	public Vector3 Head_Look_Cash;

	public float Life = 8f;

	/// <summary>
	/// Life_Ref holds Life at the first hit and PercentLife is 1 % of that; both are set only once,
	/// guarded by First_Damage.
	/// </summary>
	private float Life_Ref = 100f;

	private float PercentLife = 100f;

	[Header("   Life ________________________________________________________")]
	public int DeadState;

	public bool First_Damage;

	public bool FastAnimOff = true;

	public float DamageAnim_TimeSpeed = 8f;

	public float Naklon_Damage_Power = 2f;

	/// <summary>
	/// Chooses the RobotHelper death: 0 turns the ragdoll on at once, 1 runs DeadAnim first.
	/// </summary>
	public int Dead_Var;

	public bool Can_Dead_Var_1;

	private int Dead_Var_ID;

	public int Gun_ID;

	private Vector3 damage_Target;

	private int Damage_Var;

	/// <summary>
	/// Set to 5 (tool out) or 2.5 on each RobotHelper hit and drained by 5 per second in Update; it
	/// scales the recoil tilt in Naklon_Bone_Rotate.
	/// </summary>
	public float Naklon_Damage_Power_Lerp;

	public float TimeToRagdoll = 1f;

	[Header("   Effects ________________________________________________________")]
	public GameObject WaterExplode;

	public GameObject WaterExplode_Inst;

	public ParticleSystem[] SnowSmoke;

	public GameObject KomarExplode;

	public GameObject BloodParticleCollision;

	public ParticleSystem LaserPart;

	public GameObject SkinMeshDamaged;

	[Header("   DeadEvents ________________________________________________________")]
	public SkinnedMeshRenderer[] SkinMesh;

	public Material SkinMesh_Dead;

	public bool DeadImpuls;

	[Header("   Sound ________________________________________________________")]
	public Sound_Steps_Script SoundStepsScript;

	public NPC_Sound_Controller SoundController;

	public AudioSource KomarMotor;

	public float KomarMotor_MinPitch = 0.8f;

	public float KomarMotor_Pitch = 1f;

	public GameObject ActiveSounds;

	public AudioSource HelperHandAttack;

	public AudioSource HelperHandAttackStart;

	public bool HelperHandAttack_Off;

	public AudioSource HelperAlert;

	public AudioClip[] HelperAlertClip;

	public int HelperAlert_ID;

	public AudioSource LaserSound;

	public AudioClip[] LaserSoundClip;

	public int LaserSound_ID;

	public float LaserSound_Timer;

	public AudioSource LaserSound_Small;

	public AudioSource LaserSignalAudio;

	public AudioSource HelperAlertLookUs;

	public AudioSource HelperMelody;

	public AudioSource DeadSound;

	[Header("Step SoundRaycast__________________________________________")]
	public Transform StepCategory_Raycast;

	private RaycastHit hit_StepCategory;

	public LayerMask StepCategory_Mask;

	public bool SimpleStep;

	[Header(" Material New__________________________________________")]
	public Material NewMaterial;

	public SkinnedMeshRenderer[] _SkinMesh;

	public MeshRenderer DestroyHad;

	/// <summary>
	/// Assigns sharedMaterial, so the renderers point at NewMaterial directly without a
	/// per-renderer material instance; DestroyHad must be assigned.
	/// </summary>
	public void ChangeMaterial()
	{
		foreach (SkinnedMeshRenderer skinnedMeshRenderer in _SkinMesh)
		{
			skinnedMeshRenderer.sharedMaterial = NewMaterial;
		}
		DestroyHad.sharedMaterial = NewMaterial;
	}

	/// <summary>
	/// Looks up the object named Scene_Loaded on each call and fills the player references only
	/// when the whole Menu_Script chain exists; otherwise the fields keep their old values.
	/// </summary>
	public void Find_GO()
	{
		if (GameObject.Find("Scene_Loaded"))
		{
			Scene_Loaded = GameObject.Find("Scene_Loaded").GetComponent<SceneLoaded>();
		}
		if (Scene_Loaded && Scene_Loaded.Menu_Script && Scene_Loaded.Menu_Script.Player_Controller)
		{
			Player_Controller = Scene_Loaded.Menu_Script.Player_Controller;
			KeyManager = Player_Controller.KeyManager;
			PlayerBody = Player_Controller.gameObject.transform;
			Target_Player = Player_Controller.PlayerCamera_TR;
		}
	}

	/// <summary>
	/// Direct injection of the player; the argument must not be null since its members are read at
	/// once.
	/// </summary>
	public void TranslatePlayer(PlayerController _Player_Controller)
	{
		Player_Controller = _Player_Controller;
		KeyManager = Player_Controller.KeyManager;
		PlayerBody = Player_Controller.gameObject.transform;
		Target_Player = Player_Controller.PlayerCamera_TR;
	}

	/// <summary>
	/// Steps are heard only within 40 units; the category defaults to 3 and becomes 2 when a 3-unit
	/// downward ray hits SnowTerrain, which also plays SnowSmoke[_ID], so _ID must index that
	/// array.
	/// </summary>
	public void StepSound(int _ID)
	{
		if (distance_Target <= 40f)
		{
			SoundStepsScript.Step_Category = 3;
			if ((bool)SoundStepsScript && (bool)StepCategory_Raycast && Physics.Raycast(StepCategory_Raycast.position, StepCategory_Raycast.TransformDirection(Vector3.down), out hit_StepCategory, 3f, StepCategory_Mask) && hit_StepCategory.collider.CompareTag("SnowTerrain"))
			{
				SoundStepsScript.Step_Category = 2;
				SnowSmoke[_ID].Play();
			}
			if ((bool)SoundStepsScript)
			{
				if (!SimpleStep)
				{
					SoundStepsScript.PlaySound(1f, _ID);
				}
				// With SimpleStep a new step plays only when none of the three step sources is
				// still playing, so steps never overlap.
				if (SimpleStep && (SoundStepsScript.StepAudio_Fact == null || !SoundStepsScript.StepAudio_Fact.isPlaying) && (SoundStepsScript.StepAudio == null || !SoundStepsScript.StepAudio.isPlaying) && (SoundStepsScript.StepAudio2 == null || !SoundStepsScript.StepAudio2.isPlaying))
				{
					SoundStepsScript.PlaySound(1f, _ID);
				}
			}
		}
	}

	/// <summary>
	/// Every 0.5–2 s rolls 0–3: without HardShooting only 2 turns shooting on (25 %), with it 1 or
	/// 2 do (50 %), and 0 or 3 turn it off; a 1 without HardShooting leaves Shooting as it was.
	/// </summary>
	public void Shoot_Func()
	{
		Shoot_Timer -= Time.deltaTime;
		if (Shoot_Timer <= 0f)
		{
			Shoot_ID = UnityEngine.Random.Range(0, 4);
			if (Shoot_ID == 2 || Shoot_ID == 1)
			{
				if (!HardShooting && Shoot_ID == 2)
				{
					Shooting = true;
				}
				if (HardShooting && (Shoot_ID == 2 || Shoot_ID == 1))
				{
					Shooting = true;
				}
			}
			else
			{
				Shooting = false;
			}
			Shoot_Timer = UnityEngine.Random.Range(0.5f, 2f);
		}
		ShootTargetID = UnityEngine.Random.Range(0, 3);
		if (Shooting && LookFact)
		{
			if (!ShootScript.Player_Controller)
			{
				ShootScript.Player_Controller = Player_Controller;
			}
			// Fires only at a living player who is walking with controller and camera enabled, or
			// is in a boat or car.
			if ((bool)Player_Controller && !Player_Controller.DamageController.Dead && ((Player_Controller.controller.enabled && Player_Controller.CameraControl) || Player_Controller.InBoat || Player_Controller.InCar))
			{
				ShootScript.Shoot_Func(LookFact, Target_Player, ShootTargetID, damage: true, 1f);
			}
		}
	}

	/// <summary>
	/// Hides the mine before the first frame, so it stays hidden until Komar_MinaSbros places it.
	/// </summary>
	private void Awake()
	{
		if (Komar && (bool)KomarMina)
		{
			KomarMina.SetActive(value: false);
		}
	}

	/// <summary>
	/// Starting Target_ForNavMesh at the own position makes the first destination the spot the
	/// enemy stands on, and SpeedCash records the agent's inspector speed as the base for Diff
	/// scaling.
	/// </summary>
	private void Start()
	{
		Target_ForNavMesh = base.transform.position;
		if (RobotHelper)
		{
			SpeedCash = navAgent.speed;
		}
		// A child created at the origin of LookRaycas_TR; Update turns it to face the player each
		// frame, and both the look ray and the laser start from it.
		GameObject lookRaycastInst = new GameObject("LookRaycas_TR_Inst");
		LookRaycas_TR_Inst = lookRaycastInst.transform;
		LookRaycas_TR_Inst.parent = LookRaycas_TR;
		LookRaycas_TR_Inst.localPosition = new Vector3(0f, 0f, 0f);
		// A world-space marker with no parent that Update lets trail behind Naklon_Bone, giving a
		// lagging position for the tilt distance.
		GameObject markerNaklon = new GameObject("MarkerNaklon");
		Naklon_Marker_TR = markerNaklon.transform;
		Naklon_Marker_TR.position = Naklon_Bone.position;
		if ((bool)PlayerBody)
		{
			Player_Controller = PlayerBody.gameObject.GetComponent<PlayerController>();
		}
		if (Komar)
		{
			// The stabilizer and the mine are unparented so they do not follow the body's
			// rotation; with AttackVysota 10 the attack height becomes 8 to 14, and the base speed
			// is scaled by 0.9 to 1.8.
			Stabilizator.parent = null;
			KomarMina.transform.parent = null;
			AttackVysota = UnityEngine.Random.Range(AttackVysota - 2f, AttackVysota + 4f);
			KomarSpeed_Base *= UnityEngine.Random.Range(0.9f, 1.8f);
			if ((bool)WaterExplode)
			{
				WaterExplode_Inst = UnityEngine.Object.Instantiate(WaterExplode, base.gameObject.transform.position, Quaternion.identity);
				WaterExplode_Inst.SetActive(value: false);
			}
		}
		if (Spider)
		{
			// The four foot targets are unparented so they stay where they are placed in the world
			// while the body moves; the array needs at least four entries.
			Spider_FootTarget[0].parent = null;
			Spider_FootTarget[1].parent = null;
			Spider_FootTarget[2].parent = null;
			Spider_FootTarget[3].parent = null;
		}
		if (Can_Dead_Var_1)
		{
			Dead_Var_ID = UnityEngine.Random.Range(0, 3);
			if (Dead_Var_ID == 1)
			{
				Dead_Var = 1;
			}
		}
		Dead_Var = 1;
	}

	/// <summary>
	/// Switches to pursuit: wandering stops, the head turns fully toward the player and the locator
	/// stop is lifted; a Komar also picks a new shooter aim point.
	/// </summary>
	public void LookDetect()
	{
		if (Komar)
		{
			MoveTarget_For_Shooter();
		}
		Random_Target = false;
		if ((bool)LookMarker)
		{
			LookMarker.SetActive(value: true);
		}
		Head_look_Ref = 1f;
		Speed_Stop = 1f;
	}

	/// <summary>
	/// Forces an immediate sighting of the given player; Player_Controller.CutSceneController must
	/// be set because Scene_Loaded is read from it.
	/// </summary>
	public void FastLookUs(Transform _Target_Player, PlayerController _Player_Controller)
	{
		Player_Controller = _Player_Controller;
		PlayerBody = _Player_Controller.gameObject.transform;
		Target_Player = _Target_Player;
		MoveTarget_For_Shooter();
		Scene_Loaded = Player_Controller.CutSceneController.Scene_Loaded;
		LookDetect();
	}

	/// <summary>
	/// Returns to wandering and lets the head relax, unless CanLost is false, in which case a lost
	/// sight is ignored.
	/// </summary>
	public void LookLost()
	{
		if (CanLost)
		{
			Random_Target = true;
			Head_look_Ref = 0f;
			if ((bool)LookMarker)
			{
				LookMarker.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Adds the velocity vector as Euler degrees each LateUpdate, so the sphere spins faster at
	/// higher speed and frame rate.
	/// </summary>
	public void Wheel_Rotate()
	{
		Wheel_Sphere_Cash = Wheel_Sphere.localEulerAngles;
		Wheel_Sphere_Cash += FactSpeed;
		Wheel_Sphere.localEulerAngles = Wheel_Sphere_Cash;
	}

	/// <summary>
	/// Two tilts are added after animation: smoothed velocity x and z go to bone x and y, and the
	/// clamped hit direction times the decaying lerp times Naklon_Damage_Power is added on top,
	/// e.g. x 1 × 5 × 2 adds 10 degrees that frame.
	/// </summary>
	public void Naklon_Bone_Rotate()
	{
		Naklon_Bone_Cash = Naklon_Bone.localEulerAngles;
		Naklon_Bone_Cash.x += Naklon_Vector3.x * Naklon_Power;
		Naklon_Bone_Cash.y += Naklon_Vector3.z * Naklon_Power;
		Naklon_Bone.localEulerAngles = Naklon_Bone_Cash;
		Naklon_Bone_Cash = Naklon_Bone.localEulerAngles;
		Naklon_Bone_Cash.x += damage_Target.x * Naklon_Damage_Power_Lerp * Naklon_Damage_Power;
		Naklon_Bone_Cash.y += damage_Target.z * Naklon_Damage_Power_Lerp * Naklon_Damage_Power;
		Naklon_Bone.localEulerAngles = Naklon_Bone_Cash;
	}

	public void LateUpdate()
	{
		if (!(distance_Target <= LateUpdate_Dist))
		{
			return;
		}
		Wheel_Rotate();
		Naklon_Bone_Rotate();
		if (Komar && DeadState != 1 && (bool)KomarVint)
		{
			// The propeller spins in world Euler angles at KomarVintRot degrees per second while
			// alive.
			Vector3 eulerAngles = KomarVint.rotation.eulerAngles;
			eulerAngles += KomarVintRot * Time.deltaTime;
			KomarVint.rotation = Quaternion.Euler(eulerAngles);
		}
		if ((bool)Target_Player)
		{
			if (!Dog)
			{
				Head_look = Mathf.Lerp(Head_look, Head_look_Ref, Time.deltaTime);
				Head_Look_Cash = Head_Look.localEulerAngles;
				// The angle between head-to-player and the body forward (0–180) is weighted by
				// Head_look; with angle 40, power 1, offset 1 and Head_look 1 the head z gains 41
				// degrees.
				float headAngle = Vector3.Angle(Head_Look.position - Target_Player.position, base.transform.forward);
				Head_Look_Cash.z += headAngle * Head_RotatePower * Head_look + Head_Offset * Head_look;
				Head_Look.localEulerAngles = Head_Look_Cash;
			}
			if (Dog && DeadState != 1)
			{
				// The dog gun turns toward the player at a slerp factor of 2 per second instead of
				// snapping.
				Quaternion b = Quaternion.LookRotation(Target_Player.position - DogGun.position);
				DogGun.rotation = Quaternion.Slerp(DogGun.rotation, b, 2f * Time.deltaTime);
			}
		}
	}

	/// <summary>
	/// Skips the call while the clip still plays, so rapid calls do not restart it.
	/// </summary>
	public void LaserSound_Small_Play()
	{
		if (!LaserSound_Small.isPlaying)
		{
			LaserSound_Small.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
			LaserSound_Small.Play();
		}
	}

	/// <summary>
	/// Picks index 0–5, so LaserSoundClip needs at least six clips.
	/// </summary>
	public void LaserSound_Play()
	{
		LaserSound_ID = UnityEngine.Random.Range(0, 6);
		LaserSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		LaserSound.clip = LaserSoundClip[LaserSound_ID];
		LaserSound.Play();
	}

	/// <summary>
	/// When the beam is already on it only replays the particle; otherwise it enables the beam with
	/// both ends at the origin, and Update stretches it to the target.
	/// </summary>
	public void LaserDraw()
	{
		if (Laser.gameObject.activeSelf && (bool)LaserPart_TR)
		{
			LaserPart_Part.Play();
		}
		if (!Laser.gameObject.activeSelf)
		{
			Laser.gameObject.SetActive(value: true);
			Laser.SetPosition(0, LookRaycas_TR_Inst.position);
			Laser.SetPosition(1, LookRaycas_TR_Inst.position);
		}
	}

	private IEnumerator LaserDrawOff()
	{
		yield return wfs_04;
	}

	/// <summary>
	/// Opens the beam only for some LaserID values: 0, 1, 6, 9 and 10 in hard mode (5 of 20) and 1,
	/// 2 and 8 in lite mode (3 of 20).
	/// </summary>
	public void LaserDraw22()
	{
		if (!Laser.gameObject.activeSelf)
		{
			if (LaserAttack_Hard && (LaserID == 0 || LaserID == 1 || LaserID == 6 || LaserID == 9 || LaserID == 10))
			{
				Laser.gameObject.SetActive(value: true);
				LaserSound_Small_Play();
				Laser.SetPosition(0, LookRaycas_TR_Inst.position);
				Laser.SetPosition(1, LookRaycas_TR_Inst.position);
			}
			if (!LaserAttack_Hard && (LaserID == 1 || LaserID == 2 || LaserID == 8))
			{
				Laser.gameObject.SetActive(value: true);
				LaserSound_Small_Play();
				Laser.SetPosition(0, LookRaycas_TR_Inst.position);
				Laser.SetPosition(1, LookRaycas_TR_Inst.position);
			}
		}
	}

	public void LaserOff()
	{
		if ((bool)Laser && Laser.gameObject.activeSelf)
		{
			Laser.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Stores the beam end point and advances LaserID, wrapping it at 20.
	/// </summary>
	public void LaserTarget_Set(Vector3 targ)
	{
		Target_ForLaser = targ;
		LaserID++;
		if (LaserID >= 20)
		{
			LaserID = 0;
		}
	}

	/// <summary>
	/// A first ray finds what is in sight; a second ray jittered by up to 0.01 per axis gates the
	/// laser, whose end point is set to the player camera, not to where that ray hit.
	/// </summary>
	public void LookRaycast_Func()
	{
		if (Physics.Raycast(LookRaycas_TR_Inst.position, LookRaycas_TR_Inst.TransformDirection(Vector3.forward), out hit_LookRaycast, LookDistance, LookRay_Mask))
		{
			Debug.DrawLine(LookRaycas_TR_Inst.position, hit_LookRaycast.point, Color.red);
			LookTargetTR = hit_LookRaycast.collider.transform;
			LaserRay_Offset = new Vector3(UnityEngine.Random.Range(-0.01f, 0.01f), UnityEngine.Random.Range(-0.01f, 0.01f), UnityEngine.Random.Range(-0.01f, 0.01f));
			if (Physics.Raycast(LookRaycas_TR_Inst.position, LookRaycas_TR_Inst.TransformDirection(Vector3.forward) + LaserRay_Offset, out hit_LaserRaycast, LookDistance, LookRay_Mask))
			{
				LaserTarget_Set(Player_Controller.PlayerCamera_TR.position);
				// The vehicle and camera objects are cached by name the first time the ray hits
				// them, so later checks compare objects instead of names.
				if (!Vehicle3_GO && LookTargetTR.gameObject.name == "Vehicle3")
				{
					Vehicle3_GO = LookTargetTR.gameObject;
				}
				if (!PlayerCamera_GO && LookTargetTR.gameObject.name == "PlayerCamera")
				{
					PlayerCamera_GO = LookTargetTR.gameObject;
				}
				// Laser damage needs the player, camera or occupied vehicle in the ray, an active
				// beam and at least 0.14 s of beam time.
				if ((LookTargetTR == PlayerBody || LookTargetTR.gameObject == PlayerCamera_GO || (LookTargetTR.gameObject == Vehicle3_GO && Player_Controller.InCar)) && (bool)Laser && Laser.gameObject.activeSelf && (bool)PlayerBody && LaserTime >= 0.14f)
				{
					Damage_Shoot_Laser(PlayerBody);
				}
			}
			// A hit on a collider tagged DorvenoForDrone counts as a sighting even when it is not
			// the player.
			if (LookTargetTR == PlayerBody || LookTargetTR.gameObject == PlayerCamera_GO || (LookTargetTR.gameObject == Vehicle3_GO && Player_Controller.InCar) || hit_LookRaycast.collider.CompareTag("DorvenoForDrone"))
			{
				// LookTimer grows by one frame's deltaTime per call up to just over 0.5, and a
				// sighting is only confirmed after it passes 0.06.
				if (LookTimer <= 0.5f)
				{
					LookTimer += Time.deltaTime;
				}
				LookFact = true;
				LostTimer = LostTime;
				if (LookTimer >= 0.06f)
				{
					LookDetect();
				}
				return;
			}
			// When the ray hits something else, LostTimer counts down per call; a ray that hits
			// nothing changes no state at all.
			if (LostTimer >= 0f)
			{
				LostTimer -= Time.deltaTime;
			}
			if (LostTimer <= 0f)
			{
				LookLost();
			}
			LookFact = false;
			LookTimer = 0f;
		}
	}

	/// <summary>
	/// Picks a point around the player spread by ±5 × multiply × Ubegaet_Dist in x and z and -1 to
	/// 5 in y, e.g. ±15 when the ID is 2 and Ubegaet_Dist is 1.
	/// </summary>
	public void Random_Hunt_Set()
	{
		if (RobotHelper && Random_Hunt)
		{
			Random_Hunt_ID--;
			if (Random_Hunt_ID == 2)
			{
				multiply = 3f;
			}
			else
			{
				multiply = 1f;
			}
			if (Random_Hunt_ID <= -1)
			{
				Random_Hunt_ID = 7;
			}
			Target_ForNavMesh = new Vector3(Target_Player.position.x + UnityEngine.Random.Range((0f - (5f * multiply)) * Ubegaet_Dist, 5f * multiply * Ubegaet_Dist), Target_Player.position.y + UnityEngine.Random.Range(-1f, 5f), Target_Player.position.z + UnityEngine.Random.Range((0f - (5f * multiply)) * Ubegaet_Dist, 5f * multiply * Ubegaet_Dist));
		}
	}

	public void Attack_Func()
	{
		if ((bool)Player_Controller && !Player_Controller.DamageController.Dead)
		{
			Anim.SetTrigger("Robot_Helper_Attack");
		}
	}

	/// <summary>
	/// Jitters the current goal by ±randomDist; a Komar's point is then clamped using a downward
	/// ray, with a ground distance of MaxVysota or more setting world y to MaxVysota and one of 3
	/// or less setting it to 3.
	/// </summary>
	public void Random_Target_Set()
	{
		Random_Target_ID--;
		if (Random_Target_ID <= 0)
		{
			Random_Target_ID = 6;
		}
		if (Random_Target_ID == 2 || Random_Target_ID == 4)
		{
			Target_ForNavMesh = base.transform.position;
		}
		if (RobotHelper)
		{
			Target_ForNavMesh = new Vector3(Target_ForNavMesh.x + UnityEngine.Random.Range(0f - randomDist, randomDist), Target_ForNavMesh.y + UnityEngine.Random.Range(-0.5f, 2f), Target_ForNavMesh.z + UnityEngine.Random.Range(0f - randomDist, randomDist));
		}
		if (Komar)
		{
			Target_ForNavMesh = new Vector3(Target_ForNavMesh.x + UnityEngine.Random.Range(0f - randomDist, randomDist), Target_ForNavMesh.y + UnityEngine.Random.Range((0f - randomDist) * 0.8f, randomDist), Target_ForNavMesh.z + UnityEngine.Random.Range(0f - randomDist, randomDist));
			if (Physics.Raycast(Target_ForNavMesh, Vector3.down, out hit_Komar_Visota, 1000f, LookRay_Mask))
			{
				Debug.DrawLine(Target_ForNavMesh, hit_Komar_Visota.point, Color.red);
				if (Vector3.Distance(Target_ForNavMesh, hit_Komar_Visota.point) >= MaxVysota)
				{
					Target_ForNavMesh.y = MaxVysota;
				}
				if (Vector3.Distance(Target_ForNavMesh, hit_Komar_Visota.point) <= 3f)
				{
					Target_ForNavMesh.y = 3f;
				}
			}
			else
			{
				// Without ground below the point, the Komar waits 10 units above the player.
				Target_ForNavMesh = Target_Player.position;
				Target_ForNavMesh.y += 10f;
			}
		}
	}

	/// <summary>
	/// Runs every 0.3 s while alive; e.g. SpeedCash 3.5, chasing, Speed_Stop 1 and Diff 1 give a
	/// speed of 3.5 × 1 × 1 × 0.9 = 3.15.
	/// </summary>
	public void Target_SetDestination()
	{
		if (Random_Target)
		{
			Speed_Level = 0.4f;
		}
		else
		{
			Speed_Level = 1f;
		}
		if (RobotHelper)
		{
			switch (Diff)
			{
			case 0:
				navAgent.speed = SpeedCash * Speed_Level * Speed_Stop * 0.75f;
				break;
			case 1:
				navAgent.speed = SpeedCash * Speed_Level * Speed_Stop * 0.9f;
				break;
			case 2:
				navAgent.speed = SpeedCash * Speed_Level * Speed_Stop * 1.1f;
				break;
			}
		}
		// While chasing, the goal is first set to the player and then replaced by a hunt point
		// when the hunt timer is below half its reset value, so the helper circles rather than
		// homing in.
		if (!Random_Target)
		{
			if (RobotHelper || Komar_Kamikadze || Komar_Shoot)
			{
				Target_ForNavMesh = Target_Player.position;
			}
			if (Komar && !Komar_Kamikadze && !Komar_Shoot)
			{
				Komar_NeKamikadze_Set();
			}
			if (Komar_Shoot)
			{
				Target_ForNavMesh = Target_Player.position;
			}
			Random_Hunt_Timer -= Time.deltaTime * 5f;
			if (Random_Hunt_Timer <= Random_Hunt_TimerCash / 2f)
			{
				Random_Hunt_Set();
			}
			if (Random_Hunt_Timer <= 0f)
			{
				Random_Hunt_Timer = UnityEngine.Random.Range(Random_Hunt_Timer_Ref - 1f, Random_Hunt_Timer_Ref + 1f);
				Random_Hunt_TimerCash = Random_Hunt_Timer;
			}
			// Inside stoppingDistance + AttackDist the hunt timer snaps to half, and a living,
			// free player is attacked after a new hunt point is chosen.
			if (RobotHelper && distance_Target <= navAgent.stoppingDistance + AttackDist)
			{
				Random_Hunt_Timer = Random_Hunt_TimerCash / 2f;
				if (!Player_Controller.DamageController.Dead && !Player_Controller.Zahvat && CanAttack)
				{
					Random_Hunt_Set();
					Attack_Func();
				}
			}
		}
		// HardTarget_Mode overrides everything chosen above: the agent heads to HardTarget and the
		// locator stop is ignored.
		if (HardTarget_Mode)
		{
			if (RobotHelper && navAgent.enabled)
			{
				navAgent.destination = HardTarget.position;
			}
			Speed_Stop = 1f;
		}
		if (!HardTarget_Mode && RobotHelper && (bool)navAgent && navAgent.enabled)
		{
			navAgent.destination = Target_ForNavMesh;
		}
	}

	/// <summary>
	/// Searches the scene only while alive and only when a player reference is missing.
	/// </summary>
	public void Find_PlayerAndSystem()
	{
		if (DeadState == 0 && (!PlayerBody || !Target_Player || !Player_Controller || !KeyManager))
		{
			Find_GO();
		}
	}

	/// <summary>
	/// Needs PlayerBody; the Spider walk flag uses the signed sum of velocity components, e.g.
	/// (0.15, 0, 0.1) sums to 0.25 and sets Walk.
	/// </summary>
	public void Dist_Update_target()
	{
		distance_Target = Vector3.Distance(base.transform.position, PlayerBody.position);
		distance_Naklon = Vector3.Distance(Naklon_Marker_TR.position, Naklon_Bone.position);
		if (Spider && !Dog)
		{
			FactSpeed_Sum = FactSpeed.x + FactSpeed.y + FactSpeed.z;
			if (FactSpeed_Sum >= 0.2f || FactSpeed_Sum <= -0.2f)
			{
				Anim.SetBool("Walk", value: true);
			}
			else
			{
				Anim.SetBool("Walk", value: false);
			}
		}
	}

	public void Attack_Laser()
	{
		if ((bool)Player_Controller && !Player_Controller.DamageController.Dead)
		{
			LaserDraw();
		}
	}

	public void LaserSignalPlay()
	{
		LaserSignalAudio.pitch = UnityEngine.Random.Range(0.8f, 1f);
		LaserSignalAudio.Play();
	}

	/// <summary>
	/// Each countdown below is independent; they share the look, target and laser fields, so their
	/// relative timing decides what the enemy does.
	/// </summary>
	private void Update()
	{
		if ((bool)Target_Player)
		{
			if ((bool)LookRaycas_TR_Inst)
			{
				LookRaycas_TR_Inst.LookAt(Target_Player);
				if ((Komar_Shoot || Dog) && DeadState != 1)
				{
					Shoot_Func();
				}
				if ((bool)LaserPart_TR)
				{
					LaserPart_TR.LookAt(Target_Player);
				}
			}
			if (!HardTarget_Mode && FastLook_WhenAttack_Mode)
			{
				Random_Target = false;
				LookFact = true;
			}
		}
		if (Komar && DeadState != 1)
		{
			// Komar motor pitch follows the Rigidbody speed, and movement uses the hard-target
			// path when HardTarget_Mode is set.
			KomarSpeedFact = Komar_RB.velocity.magnitude;
			KomarMotorPlay();
			if (!HardTarget_Mode)
			{
				Komar_Move();
			}
			if (HardTarget_Mode)
			{
				Komar_Move_HardTarget();
			}
			Stabilization();
			if (Komar_PlayerTargetOffset.x != 0f)
			{
				Komar_PlayerTargetOffset.x = Mathf.Lerp(Komar_PlayerTargetOffset.x, 0f, Time.deltaTime * 3f);
			}
			if (Komar_PlayerTargetOffset.z != 0f)
			{
				Komar_PlayerTargetOffset.z = Mathf.Lerp(Komar_PlayerTargetOffset.z, 0f, Time.deltaTime * 3f);
			}
		}
		updateTarget_Timer -= Time.deltaTime;
		if (updateTarget_Timer <= 0f)
		{
			if (DeadState <= 0)
			{
				Target_SetDestination();
			}
			if (!LaserAttack_Hard)
			{
				Laser_Shoot = UnityEngine.Random.Range(0, 6);
			}
			if (LaserAttack_Hard)
			{
				Laser_Shoot = UnityEngine.Random.Range(0, 4);
			}
			if ((bool)KamikadzeLight && Komar && Komar_Kamikadze && !KamikadzeLight.activeSelf)
			{
				KamikadzeLight.SetActive(value: true);
			}
			updateTarget_Timer = 0.3f;
		}
		Random_Timer -= Time.deltaTime;
		if (Random_Timer <= 0f)
		{
			RandomEvent();
			Random_Timer = UnityEngine.Random.Range(2f, 4f);
			if (Komar_Shoot)
			{
				MoveTarget_For_Shooter();
			}
			if (RobotHelper)
			{
				HelperAlert_Play();
			}
		}
		dist_Time_Update -= Time.deltaTime;
		if (dist_Time_Update <= 0f)
		{
			if (!Target_Player)
			{
				Find_PlayerAndSystem();
			}
			Dist_Update_target();
			if (Can_look_Player)
			{
				LookRaycast_Func();
			}
			dist_Time_Update = 0.1f;
		}
		Random_Target_timer -= Time.deltaTime;
		if (Random_Target_timer <= 0f)
		{
			Random_Target_Set();
			id_i++;
			Random_Target_timer = UnityEngine.Random.Range(2f, 5f);
		}
		// For RobotHelper the motor level is the sum of absolute agent velocity components, and
		// the hand-attack sound fades by 3 per second down to 0.1 once switched off.
		if (RobotHelper && DeadState != 1)
		{
			FactSpeed = navAgent.velocity;
			KomarSpeedFact = Mathf.Abs(FactSpeed.x) + Mathf.Abs(FactSpeed.y) + Mathf.Abs(FactSpeed.z);
			if (HelperHandAttack_Off && HelperHandAttack.isPlaying && HelperHandAttack.volume >= 0.1f)
			{
				HelperHandAttack.volume -= Time.deltaTime * 3f;
			}
			HelperWheelPlay();
			if ((bool)Laser)
			{
				if (Laser.gameObject.activeSelf)
				{
					LaserTime += Time.deltaTime;
					if (LaserTime >= 0.7f)
					{
						Laser.gameObject.SetActive(value: false);
					}
				}
				else
				{
					LaserTime = 0f;
				}
			}
		}
		// The tilt inputs are smoothed here every frame and consumed in LateUpdate.
		Naklon_Marker_TR.position = Vector3.Lerp(Naklon_Marker_TR.position, Naklon_Bone.position, Time.deltaTime);
		distance_Naklon_Fin = Mathf.Lerp(distance_Naklon_Fin, distance_Naklon, Time.deltaTime * 4f);
		Naklon_Vector3 = Vector3.Lerp(Naklon_Vector3, FactSpeed, Time.deltaTime * 4f);
		if (Naklon_Damage_Power_Lerp >= 0f)
		{
			Naklon_Damage_Power_Lerp -= Time.deltaTime * 5f;
		}
		if ((bool)Laser && Laser.gameObject.activeSelf)
		{
			Laser.SetPosition(0, LookRaycas_TR_Inst.position);
			// The beam end sinks 0.02 per frame until the next LaserTarget_Set, and the shot sound
			// and particles repeat every 0.2 s while it shows.
			Target_ForLaser.y -= 0.02f;
			Laser.SetPosition(1, Target_ForLaser);
			LaserSound_Timer += Time.deltaTime;
			if (LaserSound_Timer >= 0.2f)
			{
				LaserSound_Play();
				LaserPart.Play();
				LaserSound_Timer = 0f;
			}
		}
		// The laser window is between LaserCanDist and LookDistance - 0.5 with the player seen,
		// alive and not in Zahvat; rolls other than 2 clear both triggers so a stale trigger
		// cannot fire later.
		if (distance_Target >= LaserCanDist && distance_Target <= LookDistance - 0.5f && LookFact && (bool)Player_Controller && !Player_Controller.DamageController.Dead && !Player_Controller.Zahvat && CanAttack && CanLaser)
		{
			if (Laser_Shoot != 2)
			{
				Anim.ResetTrigger("Laser_Attack");
				Anim.ResetTrigger("Laser_Attack_Lite");
			}
			if (Laser_Shoot == 2)
			{
				if (LaserAttack_Hard)
				{
					Anim.SetTrigger("Laser_Attack");
				}
				if (!LaserAttack_Hard)
				{
					Anim.SetTrigger("Laser_Attack_Lite");
				}
			}
		}
		// Closer than 4, near the sight limit or out of sight, the beam is switched off.
		if (distance_Target <= 4f || distance_Target >= LookDistance - 0.4f || !LookFact)
		{
			LaserOff();
		}
	}

	public void SpiderSpeedMotor()
	{
		KomarMotorPlay();
	}

	/// <summary>
	/// Halves both distances on every call, so repeated calls keep shrinking the audible range.
	/// </summary>
	public void HelperWheel_SoundLow()
	{
		KomarMotor.maxDistance *= 0.5f;
		KomarMotor.minDistance *= 0.5f;
	}

	/// <summary>
	/// A 3 right after a 3 gets one reroll, lowering the chance of two locator stops in a row; a 3
	/// while seen or chasing leaves Speed_Stop as it was, and any other value restores it to 1.
	/// </summary>
	public void RandomEvent()
	{
		Random_Event_ID = UnityEngine.Random.Range(0, 6);
		if (Random_Event_ID_Cash == 3)
		{
			Random_Event_ID = UnityEngine.Random.Range(0, 6);
		}
		if (!LookFact && Random_Target && Random_Event_ID == 3)
		{
			Speed_Stop = 0f;
			if ((bool)Anim)
			{
				Anim.SetTrigger("Robot_Helper_Locator");
			}
		}
		if (Random_Event_ID != 3)
		{
			Speed_Stop = 1f;
		}
		Random_Event_ID_Cash = Random_Event_ID;
	}

	/// <summary>
	/// Toggling Shoot_Bool makes only every second call deal damage; a player with ToolBlock takes
	/// 10 %, e.g. 5 becomes 0.5.
	/// </summary>
	public void Damage_Shoot_Laser(Transform PlayerBody_GO)
	{
		Shoot_Bool = !Shoot_Bool;
		if (!Shoot_Bool)
		{
			return;
		}
		PlayerCont_Cash = PlayerBody_GO.gameObject.GetComponent<PlayerController>();
		if (PlayerCont_Cash.HandsAnimator.GetBool("ToolBlock"))
		{
			PlayerCont_Cash.DamageController.Damage_From_NPC(Damage_FromNPC_Shoot * 0.1f);
		}
		else
		{
			PlayerCont_Cash.DamageController.Damage_From_NPC(Damage_FromNPC_Shoot);
		}
		PlayerCont_Cash.MouseLook.CameraHit_Noise(1f);
		if (BloodScreenRandom)
		{
			BloodScreenRandom_State = !BloodScreenRandom_State;
			if (BloodScreenRandom_State)
			{
				PlayerCont_Cash.BloodEffect(0);
			}
		}
		else
		{
			PlayerCont_Cash.BloodEffect(0);
		}
	}

	public void OnEnable()
	{
		CanSound = false;
		StartCoroutine(CanSoundOn());
	}

	public void FastLook_WhenAttack()
	{
		StartCoroutine(FastLook_WhenAttack_Timer());
	}

	private IEnumerator FastLook_WhenAttack_Timer()
	{
		FastLook_WhenAttack_Mode = true;
		yield return wfs_1;
		FastLook_WhenAttack_Mode = false;
	}

	private IEnumerator CanSoundOn()
	{
		yield return wfs_1;
		CanSound = true;
	}

	/// <summary>
	/// CategoryGroup.x is the damage taken from Life; a hit while wandering unseen makes the enemy
	/// look for a second.
	/// </summary>
	public void DamageFunc(Vector3 CategoryGroup)
	{
		if (DeadState == 1)
		{
			return;
		}
		if (Random_Target && !LookFact)
		{
			FastLook_WhenAttack();
		}
		if (!First_Damage)
		{
			Life_Ref = Life;
			PercentLife = Life_Ref / 100f;
			First_Damage = true;
		}
		Life -= CategoryGroup.x;
		if (RobotHelper)
		{
			// The recoil direction runs from the player to the head, and each axis is clamped to
			// ±1 so distance does not change tilt strength; a Damage_Var of 0 (1 in 5) plays no
			// hit animation.
			damage_Target = Head_Look.position - Target_Player.position;
			Damage_Var = UnityEngine.Random.Range(0, 5);
			if (Damage_Var == 1 || Damage_Var == 2)
			{
				Anim.SetTrigger("Damage_1");
			}
			if (Damage_Var == 3 || Damage_Var == 4)
			{
				Anim.SetTrigger("Damage_2");
			}
			if (damage_Target.x >= 1f)
			{
				damage_Target.x = 1f;
			}
			if (damage_Target.x <= -1f)
			{
				damage_Target.x = -1f;
			}
			if (damage_Target.z >= 1f)
			{
				damage_Target.z = 1f;
			}
			if (damage_Target.z <= -1f)
			{
				damage_Target.z = -1f;
			}
			if (Player_Controller.InventarController.ToolState)
			{
				Naklon_Damage_Power_Lerp = 5f;
			}
			else
			{
				Naklon_Damage_Power_Lerp = 2.5f;
			}
			// Blood starts once, when Life first drops to 20 or less; its particles play only if
			// Life is then between 5 and 10.
			if ((bool)BloodParticleCollision && !BloodParticleCollision.activeSelf && Life <= 20f)
			{
				BloodParticleCollision.SetActive(value: true);
				if (Life <= 10f && Life >= 5f)
				{
					BloodParticleCollision.GetComponent<ParticleSystem>().Play();
				}
			}
		}
		// Each body type turns on its explosion object; the RobotHelper also shows the damaged
		// mesh before Dead runs.
		if (Life <= 0f)
		{
			if (Dog)
			{
				KomarExplode.SetActive(value: true);
			}
			if (Spider)
			{
				KomarExplode.SetActive(value: true);
				StartCoroutine(DeadAlert());
				LaserOff();
			}
			if (RobotHelper && !Spider && !Dog)
			{
				KomarExplode.SetActive(value: true);
				SkinMeshDamaged.SetActive(value: true);
			}
			FastLook_WhenAttack_Mode = false;
			StartCoroutine(Dead());
		}
	}

	private IEnumerator DeadAlert()
	{
		yield return wfs_08;
		SoundController.SpiderDeadScream_Play();
		LaserOff();
	}

	/// <summary>
	/// Runs the death sequence for an enemy that should start dead, such as one restored as already
	/// killed.
	/// </summary>
	public void Dead_FormLoad()
	{
		StartCoroutine(Dead());
		Life = 0f;
		DeadState = 1;
	}

	/// <summary>
	/// Swaps tags, lowers the battle score when it is at least 1 and shuts lights and sounds; the
	/// RobotHelper branch sets Life and DeadState and picks ragdoll or DeadAnim by Dead_Var.
	/// </summary>
	private IEnumerator Dead()
	{
		ChangeTag();
		if ((bool)Scene_Loaded && Scene_Loaded.CutSceneController.Battle_Score >= 1)
		{
			Scene_Loaded.CutSceneController.Battle_Score_Minus(1);
		}
		if ((bool)KamikadzeLight)
		{
			KamikadzeLight.SetActive(value: false);
			KamikadzeLightParent.SetActive(value: false);
		}
		if (Komar)
		{
			Anim.SetTrigger("Dead");
			KomarMotor.Stop();
			if ((bool)KamikadzeLight)
			{
				KamikadzeLight.SetActive(value: false);
				KamikadzeLightParent.SetActive(value: false);
				base.gameObject.layer = 28;
			}
		}
		if ((bool)ActiveSounds)
		{
			ActiveSounds.SetActive(value: false);
		}
		if (RobotHelper)
		{
			if ((bool)HelperBox)
			{
				HelperBox.enabled = false;
				HelperBox.gameObject.tag = "Metall_Surface";
			}
			KomarMotor.Stop();
			if ((bool)HelperMelody)
			{
				HelperMelody.Stop();
			}
			if (CanSound && (bool)DeadSound)
			{
				DeadSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
				DeadSound.Play();
			}
			Anim.SetTrigger("Dead");
			LaserOff();
			Naklon_Damage_Power_Lerp = 0f;
			Life = 0f;
			DeadState = 1;
			if (Dead_Var == 0)
			{
				EnemyRagdoll.Ragdoll_On();
			}
			if (Dead_Var == 1)
			{
				StartCoroutine(DeadAnim());
			}
		}
		if (Komar)
		{
			StartCoroutine(Komar_dead());
		}
		// After the delay only Dead_Var 0 disables the Animator here, since DeadAnim handles
		// Dead_Var 1 after its ragdoll.
		yield return new WaitForSeconds(AnimaOff_AfterDead);
		if (Dead_Var == 0 && (bool)Anim)
		{
			Anim.enabled = false;
		}
		LaserOff();
	}

	/// <summary>
	/// Disables the agent for Timer seconds, then re-enables it; only the RobotHelper is affected.
	/// </summary>
	public void TimerNavMesh_On(float Timer)
	{
		if (RobotHelper)
		{
			navAgent = base.gameObject.GetComponent<NavMeshAgent>();
			navAgent.enabled = false;
			StartCoroutine(TimerNavMesh_On_Corut(Timer));
		}
	}

	private IEnumerator TimerNavMesh_On_Corut(float Timer)
	{
		if (RobotHelper)
		{
			yield return new WaitForSeconds(Timer);
			navAgent.enabled = true;
		}
	}

	/// <summary>
	/// The force is proportional to the offset, so it grows with distance: 4 units away pulls four
	/// times harder than 1 unit.
	/// </summary>
	public void Komar_Move_HardTarget()
	{
		Vector3 vector = HardTarget.position - base.transform.position;
		if (Komar_CanFly)
		{
			Komar_RB.AddForce(vector * 10f * Time.deltaTime * KomarSpeed * KomarSpeed_Base * KomarSpeed_Var);
		}
	}

	/// <summary>
	/// The heading is only updated for a nonzero offset, so standing on the goal keeps the previous
	/// rotation.
	/// </summary>
	public void Komar_Move()
	{
		Target_ForNavMesh_Komar = Target_ForNavMesh;
		Target_ForNavMesh_Komar.x += Komar_PlayerTargetOffset.x;
		Target_ForNavMesh_Komar.z += Komar_PlayerTargetOffset.z;
		Vector3 toNavTarget = Target_ForNavMesh_Komar - base.transform.position;
		if (toNavTarget != Vector3.zero)
		{
			targetRotationKomar = Quaternion.LookRotation(toNavTarget);
		}
		if (!Random_Target)
		{
			if (Komar_Kamikadze)
			{
				RotateKomarSpeed = 8f;
				KomarSpeed = 9f;
				Komar_RB.drag = 2f;
				if ((bool)Player_Controller && !Player_Controller.DamageController.Dead && distance_Target <= 1.7f)
				{
					KamikadzeExplode();
				}
			}
			if (Komar_Shoot)
			{
				RotateKomarSpeed = 8f;
				KomarSpeed = 9f;
				Komar_RB.drag = 2f;
			}
			if (!Komar_Kamikadze && !Komar_Shoot && (bool)Player_Controller && !Player_Controller.DamageController.Dead)
			{
				// Komar_DistTarget is distance × 0.1 + 0.1 capped at 1: 3 units gives 0.4, which
				// allows a mine after 3 s, while 9 units or more gives 1 and the full speed of 6.
				Komar_DistTarget = Vector3.Distance(Target_ForNavMesh, base.transform.position) * 0.1f + 0.1f;
				MinaCanSbros += Time.deltaTime;
				if (Komar_DistTarget >= 1f)
				{
					Komar_DistTarget = 1f;
				}
				if (Komar_DistTarget <= 0.5f && MinaCanSbros >= 3f)
				{
					Komar_MinaSbros();
				}
				RotateKomarSpeed = 6f;
				KomarSpeed = 6f * Komar_DistTarget;
				Komar_RB.drag = 2f;
			}
		}
		else
		{
			RotateKomarSpeed = 1f;
			KomarSpeed = 1f;
			Komar_RB.drag = 0.8f;
			MinaCanSbros = 0f;
		}
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, targetRotationKomar, RotateKomarSpeed * Time.deltaTime);
		// Non-shooters push along their facing at 500 × speed factors; a chasing shooter instead
		// pulls toward TargetBeforePlayer, and HardKomarFly adds a further 1.5× pull toward it.
		if (!Komar_Shoot || (Komar_Shoot && Random_Target))
		{
			if (Komar_CanFly)
			{
				Komar_RB.AddForce(base.transform.forward * 500f * Time.deltaTime * KomarSpeed * KomarSpeed_Base * KomarSpeed_Var);
			}
		}
		if (Komar_Shoot && !Random_Target)
		{
			Vector3 toTargetBeforePlayer = TargetBeforePlayer - base.transform.position;
			if (Komar_CanFly)
			{
				Komar_RB.AddForce(toTargetBeforePlayer * 10f * Time.deltaTime * KomarSpeed * KomarSpeed_Base * KomarSpeed_Var);
			}
		}
		if (HardKomarFly)
		{
			Vector3 toTargetBeforePlayer = TargetBeforePlayer - base.transform.position;
			if (Komar_CanFly)
			{
				Komar_RB.AddForce(toTargetBeforePlayer * 10f * Time.deltaTime * KomarSpeed * KomarSpeed_Base * 1.5f * KomarSpeed_Var);
			}
		}
		// When the goal lies within 0.5 of the ground below it, an upward force is added.
		if (Physics.Raycast(Target_ForNavMesh, Vector3.down, out hit_Komar_Visota_2, 40f, LookRay_Mask) && Vector3.Distance(Target_ForNavMesh, hit_Komar_Visota_2.point) <= 0.5f)
		{
			Komar_RB.AddForce(base.transform.up * 50f * Time.deltaTime * KomarSpeed * KomarSpeed_Var);
		}
	}

	/// <summary>
	/// Picks one of four points on the player (index 0–3) and scatters it by ±4, ±2 and ±4.
	/// </summary>
	public void MoveTarget_For_Shooter()
	{
		_TargetPlayer_ID = UnityEngine.Random.Range(0, 4);
		TargetBeforePlayer = new Vector3(Player_Controller.TargetBeforePlayer[_TargetPlayer_ID].position.x + UnityEngine.Random.Range(-4f, 4f), Player_Controller.TargetBeforePlayer[_TargetPlayer_ID].position.y + UnityEngine.Random.Range(-2f, 2f), Player_Controller.TargetBeforePlayer[_TargetPlayer_ID].position.z + UnityEngine.Random.Range(-4f, 4f));
	}

	/// <summary>
	/// The stabilizer copies only the body's yaw, and the body is eased toward it at 0.5 per
	/// second, slowly leveling pitch and roll.
	/// </summary>
	public void Stabilization()
	{
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Stabilizator.rotation, Time.deltaTime * 0.5f);
		Stabilizator.position = base.transform.position;
		TR_Stabilizator = base.transform.eulerAngles;
		TR_Stabilizator.x = 0f;
		TR_Stabilizator.z = 0f;
		Stabilizator.eulerAngles = TR_Stabilizator;
	}

	private void OnDrawGizmos()
	{
	}

	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(TargetBeforePlayer, 3f);
	}

	/// <summary>
	/// Hovers AttackVysota above the player instead of flying at the player.
	/// </summary>
	public void Komar_NeKamikadze_Set()
	{
		Target_ForNavMesh = Target_Player.position;
		Target_ForNavMesh.y += AttackVysota;
	}

	/// <summary>
	/// Re-arms the explosion script, blocks detonation until SpawnMina allows it, applies damage
	/// overrides and drops the mine 0.2 below the body with a woken Rigidbody.
	/// </summary>
	public void Komar_MinaSbros()
	{
		if (DeadState != 1 && MinaReady)
		{
			ExplodeScript.RestartExplode();
			KomarMinaExplode.CanExplode = false;
			KomarMinaExplode.Player_Controller = Player_Controller;
			ExplodeScript.Player_Controller = Player_Controller;
			if (MinaExplode_EnemyDamage >= 0.1f)
			{
				ExplodeScript.powerEnemy = MinaExplode_EnemyDamage;
			}
			if (MinaExplode_PlayerDamage >= 0.1f)
			{
				ExplodeScript.DamageForPlayer = MinaExplode_PlayerDamage;
			}
			KomarMina.transform.position = new Vector3(base.transform.position.x, base.transform.position.y - 0.2f, base.transform.position.z);
			KomarMina.GetComponent<Rigidbody>().WakeUp();
			MinaReady = false;
			if (DeadState != 1)
			{
				StartCoroutine(SpawnMina());
			}
		}
	}

	/// <summary>
	/// Toggling the mine off and on restarts it at the drop point; after 0.3 s it can explode and
	/// the Komar veers off by a random offset, and after 6 s more another drop is allowed.
	/// </summary>
	private IEnumerator SpawnMina()
	{
		KomarMina.SetActive(value: false);
		yield return wfs_01;
		KomarMina.SetActive(value: true);
		yield return wfs_03;
		KomarMinaExplode.CanExplode = true;
		Komar_PlayerTargetOffset.x = UnityEngine.Random.Range(-20f, 20f);
		Komar_PlayerTargetOffset.z = UnityEngine.Random.Range(-20f, 20f);
		yield return wfs_6;
		MinaReady = true;
	}

	/// <summary>
	/// Drops the mine and detonates it at once, then hides the body, disables colliders, freezes
	/// the Rigidbody and marks the enemy dead; the drop only happens when MinaReady is set.
	/// </summary>
	public void KamikadzeExplode()
	{
		Komar_MinaSbros();
		KomarMinaExplode.KamikadzeExplode();
		KomarBody.SetActive(value: false);
		if ((bool)base.gameObject.GetComponent<SphereCollider>())
		{
			base.gameObject.GetComponent<SphereCollider>().enabled = false;
		}
		if ((bool)base.gameObject.GetComponent<CapsuleCollider>())
		{
			base.gameObject.GetComponent<CapsuleCollider>().enabled = false;
		}
		base.gameObject.GetComponent<Rigidbody>().useGravity = false;
		base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		Life = 0f;
		DeadState = 1;
		KomarMina.GetComponent<MeshRenderer>().enabled = false;
	}

	/// <summary>
	/// The body falls under gravity with the dead material; 0.1 s later it gets heavier and less
	/// damped, collider physics materials are cleared, the capsule shrinks by half and the box
	/// collider is enabled.
	/// </summary>
	private IEnumerator Komar_dead()
	{
		Life = 0f;
		DeadState = 1;
		base.gameObject.GetComponent<Rigidbody>().useGravity = true;
		Shooting = false;
		if ((bool)ShootScript)
		{
			ShootScript.ShootOff();
		}
		SkinnedMeshRenderer[] skinMesh = SkinMesh;
		for (int i = 0; i < skinMesh.Length; i++)
		{
			skinMesh[i].sharedMaterial = SkinMesh_Dead;
		}
		KomarMarker.SetActive(value: false);
		yield return wfs_01;
		Komar_RB.drag = 0.1f;
		Komar_RB.angularDrag = 0.7f;
		Komar_RB.mass = 7f;
		if ((bool)base.gameObject.GetComponent<SphereCollider>())
		{
			base.gameObject.GetComponent<SphereCollider>().material = null;
		}
		if ((bool)base.gameObject.GetComponent<CapsuleCollider>())
		{
			base.gameObject.GetComponent<CapsuleCollider>().material = null;
			base.gameObject.GetComponent<CapsuleCollider>().radius *= 0.5f;
		}
		if ((bool)base.gameObject.GetComponent<BoxCollider>())
		{
			base.gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		KomarExplode.SetActive(value: true);
	}

	/// <summary>
	/// A dead body touching RiverWater loses its colliders, shows a 0.7-scale splash and is
	/// deactivated 2 s later; the splash object exists only if Start created it for a Komar.
	/// </summary>
	private void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag("RiverWater") && DeadState == 1)
		{
			if ((bool)base.gameObject.GetComponent<BoxCollider>())
			{
				base.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			if ((bool)base.gameObject.GetComponent<SphereCollider>())
			{
				base.gameObject.GetComponent<SphereCollider>().enabled = false;
			}
			if ((bool)base.gameObject.GetComponent<CapsuleCollider>())
			{
				base.gameObject.GetComponent<CapsuleCollider>().enabled = false;
			}
			StartCoroutine(Water_Disable());
			WaterExplode_Inst.SetActive(value: true);
			WaterExplode_Inst.transform.position = base.gameObject.transform.position;
			WaterExplode_Inst.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			WaterExplode_Inst.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			WaterExplode_Inst.GetComponent<ParticleSystem>().Play();
		}
	}

	public void Spider_Near_Attack()
	{
		SpiderFoot.Spider_Near_Attack();
	}

	private IEnumerator Water_Disable()
	{
		yield return wfs_2;
		base.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// The special death animation plays for TimeToRagdoll seconds before the ragdoll takes over,
	/// optionally pushed away from the player.
	/// </summary>
	private IEnumerator DeadAnim()
	{
		Anim.SetBool("Dead_Special", value: true);
		yield return new WaitForSeconds(TimeToRagdoll);
		EnemyRagdoll.Ragdoll_On();
		if (DeadImpuls)
		{
			EnemyRagdoll.ImpulsDead(Player_Controller.gameObject);
		}
		yield return new WaitForSeconds(AnimaOff_AfterDead2);
		if ((bool)Anim)
		{
			Anim.enabled = false;
		}
	}

	/// <summary>
	/// Applies fixed scales, then SendMessage asks each FastIK object to run Init_Set; with the
	/// default options a missing receiver logs an error.
	/// </summary>
	public void Spider_FootRays_06()
	{
		Spider_FootRays.localScale = new Vector3(0.6f, 0.7f, 0.7f);
		base.gameObject.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
		GameObject[] fastIK = FastIK;
		foreach (GameObject gameObject in fastIK)
		{
			gameObject.SendMessage("Init_Set");
		}
	}

	public void Ragdoll_Impulse(Vector3 CarPose)
	{
		EnemyRagdoll.ImpulsFromCar(CarPose);
	}

	/// <summary>
	/// Overwrites the agent velocity with a unit direction from the player body toward _direct
	/// times _power, e.g. power 3 gives a speed of 3.
	/// </summary>
	public void Push_From_Player(Vector3 _direct, float _power)
	{
		Vector3 vector = (_direct - PlayerBody.position).normalized;
		navAgent.velocity = vector * _power;
	}

	/// <summary>
	/// The extra pull toward TargetBeforePlayer lasts _Timer seconds.
	/// </summary>
	public void HardKomarFly_Start(float _Timer)
	{
		HardKomarFly = true;
		StartCoroutine(HardKomarFly_Start_Corut(_Timer));
	}

	private IEnumerator HardKomarFly_Start_Corut(float _Timer)
	{
		yield return new WaitForSeconds(_Timer);
		HardKomarFly = false;
	}

	/// <summary>
	/// Pitch is speed × 0.3 clamped to 0.8–1.7, e.g. speed 4 gives 1.2.
	/// </summary>
	public void KomarMotorPlay()
	{
		KomarMotor.pitch = KomarSpeedFact * 0.3f;
		if (KomarMotor.pitch >= 1.7f)
		{
			KomarMotor.pitch = 1.7f;
		}
		if (KomarMotor.pitch <= 0.8f)
		{
			KomarMotor.pitch = 0.8f;
		}
	}

	/// <summary>
	/// Pitch is 0.1 × speed × KomarMotor_Pitch clamped to KomarMotor_MinPitch–1.5, and volume is
	/// 0.25 × speed clamped to 0.1–1; e.g. speed 2 gives volume 0.5 and pitch 0.2, lifted to the
	/// minimum.
	/// </summary>
	public void HelperWheelPlay()
	{
		KomarMotor.pitch = KomarSpeedFact * 0.1f * KomarMotor_Pitch;
		KomarMotor.volume = KomarSpeedFact * 0.25f;
		if (KomarMotor.gameObject.activeInHierarchy && KomarSpeedFact >= 0.1f && !KomarMotor.isPlaying)
		{
			KomarMotor.Play();
		}
		if (KomarMotor.pitch >= 1.5f)
		{
			KomarMotor.pitch = 1.5f;
		}
		if (KomarMotor.pitch <= KomarMotor_MinPitch)
		{
			KomarMotor.pitch = KomarMotor_MinPitch;
		}
		if (KomarMotor.volume >= 1f)
		{
			KomarMotor.volume = 1f;
		}
		if (KomarMotor.volume <= 0.1f)
		{
			KomarMotor.volume = 0.1f;
		}
	}

	/// <summary>
	/// Rolls 0–6 and plays only on 0–4, about 5 times in 7; HelperAlertClip needs five clips.
	/// </summary>
	public void HelperAlert_Play()
	{
		HelperAlert_ID = UnityEngine.Random.Range(0, 7);
		if (HelperAlert_ID <= 4)
		{
			HelperAlert.clip = HelperAlertClip[HelperAlert_ID];
			HelperAlert.pitch = UnityEngine.Random.Range(1.1f, 1.2f);
			HelperAlert.Play();
		}
	}

	/// <summary>
	/// Reuses the last alert roll, so this cue plays only when that roll was 0, 1 or 2.
	/// </summary>
	public void HelperAlertLookUs_Play()
	{
		if (HelperAlert_ID == 0 || HelperAlert_ID == 1 || HelperAlert_ID == 2)
		{
			HelperAlertLookUs.pitch = UnityEngine.Random.Range(1f, 1.2f);
			HelperAlertLookUs.Play();
		}
	}

	/// <summary>
	/// Any call on a living enemy sets Life to 0 and starts Dead.
	/// </summary>
	public void Damage_From_Explode(float Dist, float Radius)
	{
		if (DeadState == 1)
		{
			return;
		}
		Life = 0f;
		DeadState = 1;
		StartCoroutine(Dead());
	}

	/// <summary>
	/// Retags every object listed in ChangeTagGO as Metall_Surface.
	/// </summary>
	public void ChangeTag()
	{
		GameObject[] changeTagGO = ChangeTagGO;
		foreach (GameObject gameObject in changeTagGO)
		{
			gameObject.tag = "Metall_Surface";
		}
	}

	/// <summary>
	/// Editor context-menu action that fills ChangeTagGO with every object tagged Metall_Enemy
	/// among this object and its children, inactive ones included.
	/// </summary>
	[ContextMenu("_Button___Load_Metall_Enemy")]
	private void Load_Metall_Enemy()
	{
		System.Collections.Generic.List<GameObject> list = new System.Collections.Generic.List<GameObject>();
		Transform[] componentsInChildren = GetComponentsInChildren<Transform>(includeInactive: true);
		Transform[] array = componentsInChildren;
		foreach (Transform transform in array)
		{
			if (transform.CompareTag("Metall_Enemy"))
			{
				list.Add(transform.gameObject);
			}
		}
		ChangeTagGO = list.ToArray();
	}
}
