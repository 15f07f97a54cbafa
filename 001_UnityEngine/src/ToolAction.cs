/*
 * Lets a scene object run one of many player interactions, picked by the bool mode flags set on
 * it. These include the ToolRichag meter, a key lock, stairs, a projector, the Shitok_Richag
 * rotation puzzle, boats, the Verstak, sleep, a cable sequence and several one-press props. Update
 * reads input only while Control is true. A use press goes to Use_Func, which starts the matching
 * routine. That routine takes over the shared PlayerController: it switches off the
 * CharacterController, sets the pose and camera targets and sets PlayerBusy. Holding use for one
 * second (Exit_Func) runs the matching exit, which hands control back. On_State records progress,
 * and LoadState replays it after a load.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Several mode flags can be true on one object. Use_Func and Exit_Func test each flag in turn, so
/// one press or one hold can run more than one branch.
/// </summary>
public class ToolAction : MonoBehaviour
{
	/// <summary>
	/// Edge latch for the gamepad use button on the hold-to-exit path. It is true while the button
	/// is up, so Exit is reset only on the first released frame, not on every frame.
	/// </summary>
	public bool UseButtonUpState;

	/// <summary>
	/// Edge latch for the gamepad use press: Use_Func runs only on the frame the button goes from
	/// up to down. On() sets it when arming from off, so a button still held from the triggering
	/// press is not read as a new press.
	/// </summary>
	public bool UseButtonState;

	public Sound_Of_Technic SoundOfTechnic;

	public bool Done;

	/// <summary>
	/// Master switch for the input part of Update. Only while it is true are mouse and stick read,
	/// the meters advanced, and use, exit and button presses handled. Off() and most exit routines
	/// clear it.
	/// </summary>
	public bool Control;

	/// <summary>
	/// When true, Check_Simple_Free and Check_InventBusy both pass whatever the Player_Free and
	/// inventory state. Start forces it on for Boat_Main and Boat_Exit objects.
	/// </summary>
	public bool Simple_Prop;

	public Key_Manager KeyManager;

	public PlayerController Player_Controller;

	/// <summary>
	/// Use_Func overwrites this from Player_Controller on every call, so Check_InventBusy always
	/// reads the player's current inventory controller.
	/// </summary>
	public Inventar_Controller InventarController;

	public DoController Do_Controller;

	/// <summary>
	/// Progress code that LoadState_Corut replays: 1 runs ToolDone, 2 runs Shitok_Simple_LoadState,
	/// 3 reopens the elevator lock. The projector sets 1000 after its first powered view, so
	/// VideoScore is reported once. A Cable_Rubilnik object with value 1 can no longer be started.
	/// </summary>
	public int On_State;

	/// <summary>
	/// Index or sentinel for a one-shot voice line. Branches test specific values (1001, 15, 0, 1
	/// or more) and then overwrite it, usually with -1, so the line does not repeat.
	/// </summary>
	public int Subtitles;

	/// <summary>
	/// Edge latch for the right trigger or attack action. The button action in Update fires once
	/// per pull past 0.5, not on every frame the trigger is held.
	/// </summary>
	private bool Attack_Gamepad_State;

	public string Descript;

	/// <summary>
	/// Used together with Shitok_Richag. Mouse and right stick nudge CameraTarget each controlled
	/// frame while it springs back toward CameratargetDefPose at rate 5 per second.
	/// </summary>
	[Header("   ____________________________________________________________")]
	public bool CanCameraMov;

	/// <summary>
	/// World position of CameraTarget captured in Start by SaveCameraTargetPose. It is the rest
	/// point for the CanCameraMov drift, so call SaveCameraTargetPose again if CameraTarget is
	/// moved later.
	/// </summary>
	private Vector3 CameratargetDefPose;

	private Vector3 CameratargetDefPose_cash;

	/// <summary>
	/// Slot roles depend on the mode. Anim[0] is the main animated part for most modes; higher
	/// slots are mode-specific (Shitok_Simple_ID 1 uses slots 0 to 4, Shitok_Dron_Cut uses 0 to 2).
	/// A missing slot throws when its mode runs.
	/// </summary>
	[Header(" Анимируемый объект  ________________________________________________________")]
	public Animator[] Anim;

	/// <summary>
	/// Temporary camera target during Cable_Rubilnik_OnFunc. Its Animator is enabled then, and
	/// CameraTarget is restored after the intro wait.
	/// </summary>
	[Header(" Дверной замок, ключ-рычаг , камера  ________________________________________________________")]
	public Transform CameraTarget_ForCable;

	/// <summary>
	/// Given to PlayerController as the point the player body is lerped to while this object holds
	/// the player. In Stairs mode Update also moves its local Y each frame to climb.
	/// </summary>
	[Header("_______________________________")]
	public Transform PlayerPoseTarget;

	/// <summary>
	/// Look point given to PlayerController. TargetCamera_Update and StairsUpdate rewrite its local
	/// position from mouse input within clamps.
	/// </summary>
	public Transform CameraTarget;

	/// <summary>
	/// Optional look point for leaving the ToolRichag meter. ToolAction1_OFF aims the camera at it
	/// at lerp speed 1 before control returns.
	/// </summary>
	public Transform CameraTargetForward;

	/// <summary>
	/// Parent for the first-person hands during DoorLocker, CameraProjector and Shitok_Richag. The
	/// old parent and local pose are saved in the HandsParent fields and put back on exit.
	/// </summary>
	public Transform HandsTarget;

	public bool TargetCamera_Control;

	/// <summary>
	/// When set, Universal_ON and DoorLockerAct_1 first move PlayerPoseTarget down to the player's
	/// foot height through Y_Correct.
	/// </summary>
	public bool Y_Correct_Mode;

	/// <summary>
	/// If assigned, Update copies its world X and Z onto PlayerPoseTarget every controlled frame
	/// and leaves Y alone.
	/// </summary>
	public Transform PlayerPoseTarget_CorrectorXZ;

	private bool AnimatorCamera_Cash;

	/// <summary>
	/// Scratch vector for the per-frame hand easing in Update. It pulls X and Y toward 0, and Z
	/// toward the depth of the Shitok press.
	/// </summary>
	private Vector3 HandsLerpPose;

	private Vector3 HandsLerpRot;

	/// <summary>
	/// The hands' parent before an interaction reparented them, put back on exit. All modes share
	/// this one field, so saving a second time before a restore overwrites the first parent.
	/// </summary>
	public Transform HandsParent;

	/// <summary>
	/// Hands local position and rotation at the moment of reparenting. HandsPoseReset writes them
	/// back; for Player_ID 0 fixed values then replace them.
	/// </summary>
	public Vector3 HandsParentPose;

	public Vector3 HandsParentRot;

	/// <summary>
	/// Scratch vector that HandsPoseReset uses to write the fixed Player_ID 0 hand position and
	/// rotation.
	/// </summary>
	private Vector3 HandsParent_Vector3;

	[Header(" Camera FOV_Cash  ________________________________________________________")]
	public float CameraFOV_Cash;

	[Header(" Exit Press E   ________________________________________________________")]
	public bool ExitPressE;

	/// <summary>
	/// Seconds the use button has been held during an interaction. Exit_Func adds Time.deltaTime
	/// and runs the leave routines at 1. It is shown as ShkalaProgress = Exit * 30, so a full hold
	/// shows 30.
	/// </summary>
	public float Exit;

	[Header(" ToolRichag  - рычаг  ________________________________________________________")]
	public bool ToolRichag;

	/// <summary>
	/// Set 0.6 s into ToolAction1Corut, once the hands are in place. Update advances the meter only
	/// while this is true.
	/// </summary>
	public bool ToolRichagEnter;

	public bool ToolRichagEnterWood;

	/// <summary>
	/// Set at the start of ToolAction1Corut and cleared in ToolAction1_OFF. While it or
	/// ToolRichagEnterWood is set, Off() keeps Control, so leaving the trigger mid-minigame does
	/// not stop input.
	/// </summary>
	public bool ToolRichagEnter_Indikator;

	[Header(" ______________________")]
	public bool Wood;

	/// <summary>
	/// Edge latch for a Wood stroke. A stroke scores once when ShkalaCash rises past 0.5, and the
	/// latch rearms only after it drops below.
	/// </summary>
	public bool Wood_Shkala;

	/// <summary>
	/// Wood power from 0 to 1. Each stroke raises it and it decays continuously; blend follows it
	/// and drives the ToolRichag_Blend animator value.
	/// </summary>
	private float ActPower;

	public MeshFilter WoodMesh;

	public Mesh[] WoodMesh_List;

	/// <summary>
	/// 1 runs the elevator-lock sequence through Elevator_Zamok on a win. 2 makes the exit
	/// coroutine continue into PlotinaDone.
	/// </summary>
	public int Variant_ToolRichag;

	public int ToolRichag_Event;

	/// <summary>
	/// Edge latch for Cable_Rubilnik strokes, used the same way as Wood_Shkala: one score per
	/// crossing of 0.5.
	/// </summary>
	public bool Richag_Shkala;

	/// <summary>
	/// Door unlocked (CloseID = 0) as soon as the meter is won, and again by DoorDoska_OffTimer
	/// after its delay.
	/// </summary>
	public Base_Door_Script DoorDoska;

	public Base_Door_Script DoorDoska2;

	public Animator DoskaAnim_Comp;

	public Rigidbody DoskaRigid_Comp;

	public ParticleSystem DoskaPart;

	public BoxCollider DoskaCollider;

	/// <summary>
	/// Scaled per-frame mouse values for the meters. Update rewrites Mouse_X several times per
	/// frame (clamped to one side, blended, gamepad added), so its value depends on where in Update
	/// it is read.
	/// </summary>
	public float Mouse_X;

	public float Mouse_Y;

	/// <summary>
	/// Right-stick or gamepad-axis input scaled by 0.8 to 0.9 and GamepadSpeed. The _ST copies
	/// below hold the same values with a ±0.1 dead zone set to 0.
	/// </summary>
	private float Mouse_XGamepad;

	private float Mouse_YGamepad;

	private float Mouse_XGamepad_ST;

	private float Mouse_YGamepad_ST;

	/// <summary>
	/// Raw mouse axis values, unscaled, used by the camera, stairs-look and RotateRichag code.
	/// </summary>
	public float Mouse_XSt;

	public float Mouse_YSt;

	private float Mouse_X_Level;

	/// <summary>
	/// Smoothed pull amount behind the ToolRichag_Blend animator values. It follows Mouse_X with a
	/// lag and loses 1.2 per second, so it falls back to 0 when pulling stops.
	/// </summary>
	private float blend;

	private float blendX;

	public bool SitState;

	/// <summary>
	/// Mouse_X taken for this frame's meter step. It is capped at 2 in the normal meter and 1.3 in
	/// the cable meter, and cleared after each cable stroke.
	/// </summary>
	public float ShkalaCash;

	/// <summary>
	/// Shared QTE meter from 0 to 1. Reaching 1 wins the active minigame and resets it to 0 in the
	/// same frame. It is shown as ShkalaQTEProgress = Shkala * 30.
	/// </summary>
	public float Shkala;

	/// <summary>
	/// On a win, switches off this object's BoxCollider so the minigame cannot be entered again.
	/// </summary>
	public bool ColliderDestruct;

	public GameObject LukBarrier;

	/// <summary>
	/// Blocks ToolAction1 from Use_Func while the minigame or its exit is running. Shitok_Simple_ID
	/// 3 reuses it as a 1.3 s cooldown.
	/// </summary>
	private bool ToolRichagPause;

	public Text TextDetector;

	public GameObject ToolContur;

	/// <summary>
	/// Switched off in Start for ToolRichag objects. ToolAction1_WinCorut switches the first one
	/// back on when the meter is won.
	/// </summary>
	public BoxCollider[] OtherCollider;

	/// <summary>
	/// One-shot flag: a use press without the tool plays ToolRichag_Comment_Func once. A real start
	/// also clears it.
	/// </summary>
	public bool ToolRichag_Comment;

	[Header(" Door Locker   - дверной замок ________________________________________________________")]
	public bool DoorLocker;

	/// <summary>
	/// True while the player is at the lock. It blocks a second DoorLockerAct_1 and keeps Off()
	/// from clearing Control.
	/// </summary>
	public bool EnterLocker_Done;

	/// <summary>
	/// Set when the key-hack screen has opened, 2 s after entering with KeyHacker. It lets the
	/// hold-to-exit path run.
	/// </summary>
	public bool DoorLockerHackMode;

	/// <summary>
	/// Two-second cooldown after leaving the lock, set by DoorLockerPauseCorut. Use_Func ignores
	/// the lock while it is set.
	/// </summary>
	private bool DoorLockerPause;

	/// <summary>
	/// Matters only without the KeyHacker upgrade: 0 opens the door with the plain key, 1 flashes
	/// the lamp red and fails.
	/// </summary>
	public int Locker_NeedHack;

	public SpriteRenderer LockerLamp;

	public Color LampCol_Blue;

	public Color LampCol_Red;

	public Base_Door_Script Door;

	[Header(" Camera Projector   ________________________________________________________")]
	public bool CameraProjector;

	/// <summary>
	/// One-shot: the first unpowered use with an empty thought line and NoEnergy_Message plays the
	/// no-energy comment, then this is cleared.
	/// </summary>
	public bool EnergyCommentCamera;

	/// <summary>
	/// Set about 1.2 s after the projector starts, when the hint UI appears. It lets the
	/// hold-to-exit path run.
	/// </summary>
	public bool CameraProjector_On;

	public GameObject On_Fx;

	/// <summary>
	/// With the projector active, lets mouse or stick turn CameraRot_Hor and CameraRot_Vert through
	/// CameraProjector_Rotate.
	/// </summary>
	public bool CameraProjector_Rot_Mode;

	/// <summary>
	/// Scratch Euler angles for CameraRot_Hor. CameraRot_Cash2 holds the angles for CameraRot_Vert.
	/// </summary>
	private Vector3 CameraRot_Cash;

	public Vector3 CameraRot_Cash2;

	public Transform CameraRot_Hor;

	public Transform CameraRot_Vert;

	private Vector3 PlayerPose_XZ_Cash;

	public VideoPlayer VideoProjector;

	/// <summary>
	/// Play or pause state of VideoProjector. VideoPlayer_Pause_Play toggles it; On_Fx_Fast and
	/// OFF_Fx_Fast set it directly.
	/// </summary>
	public bool VideoProjector_Play_Bool;

	public Transform Plenka_TR;

	private Vector3 Plenka_TR_Cash;

	[Header(" Binokl  ________________________________________________________")]
	public bool Binokl;

	[Header(" Koster  ________________________________________________________")]
	public bool Koster;

	/// <summary>
	/// Current on/off state of the Koster. Koster_On_Func flips it on each use and undoes the flip
	/// when the lighting checks fail.
	/// </summary>
	public bool Koster_On;

	[Header(" Pechka Door  ________________________________________________________")]
	public bool Pechka_Door;

	[Header(" Boat _Main  ________________________________________________________")]
	public bool Boat_Main;

	public bool Boat_Exit;

	public bool Boat_Main_State;

	/// <summary>
	/// True during boarding until the final 1 s wait of Boat_Main_On ends.
	/// </summary>
	public bool Boat_Main_Pause;

	[Header(" _________")]
	public bool Boat_FirstStart;

	public bool Boat_FirstStart_On;

	/// <summary>
	/// Set on the ActionGO[0] ToolAction by the starter and benz objects. Once both are true,
	/// CheckBoatEngine enables that object's collider and saves.
	/// </summary>
	public bool Boat_StarterDone;

	public bool Boat_BenzDone;

	public GameObject Sound_Message;

	[Header(" _________")]
	public bool Boat_StarterSet;

	public bool Boat_BenzSet;

	/// <summary>
	/// Enabled when the first boat start finishes in Fast_Puzzle_Done_Corut.
	/// </summary>
	public MonoBehaviour RotatorScript;

	/// <summary>
	/// Player-to-boat direction with Y zeroed after normalizing, so it is shorter than 1 when the
	/// boat is higher or lower than the player.
	/// </summary>
	private Vector3 _direction;

	[Header(" Shitok Richag   ________________________________________________________")]
	public Animator ShitokDoorAnim;

	/// <summary>
	/// Starting requires item slot 7 and CondensatorPower of at least PREDEL_To_On, and power
	/// drains while the mode is on. It is cleared once the puzzle is solved (On_State 1), so later
	/// visits need no power.
	/// </summary>
	public bool Shitok_Puzzle_NeedCondens;

	/// <summary>
	/// These scene flags choose what ShitokPushButton_Act starts when the third stage is solved;
	/// more than one can be set.
	/// </summary>
	public bool Shitok_DroneScene;

	public bool Shitok_Garage;

	public bool Shitok_Cascade;

	public bool Shitok_CameraDetector;

	[Header("___________________________")]
	public ComponentMarker Component_Marker;

	public bool Shitok_Richag;

	/// <summary>
	/// True while the player is in the Shitok_Richag mode. It is mirrored on
	/// Player_Controller.Shitok_Richag_On, and the power drain checks both.
	/// </summary>
	public bool Shitok_Richag_On;

	public bool Shitok_DefaultOff;

	/// <summary>
	/// Its local Y angle is the puzzle value (RichagFloat). Its local Y position is lowered by
	/// PushButton * PushLevel to show a press.
	/// </summary>
	public Transform RotateRichag;

	private Vector3 RotateRichagCash;

	private Vector3 RotateRichagPoseCash;

	/// <summary>
	/// Input travel summed and clamped to ±(RichagLim + 0.1). The angle changes only inside
	/// ±RichagLim, so the extra 0.1 is slack that takes input without turning. Reversing leaves the
	/// slack and turns again.
	/// </summary>
	private float RichagLimit;

	public float RichagLim;

	/// <summary>
	/// Smoothed press depth. It eases toward PushButtonCash at rate 20 per second.
	/// </summary>
	private float PushButton;

	/// <summary>
	/// Seconds of press animation left after the mode ends. Update keeps easing RotateRichag while
	/// this is positive or the mode is on.
	/// </summary>
	private float ShitokTimer;

	private float PushButtonCash;

	private float PushRedCash;

	public GameObject DoorLamp;

	[Header("Puzzles   _______ ")]
	public int ShitokPuzzle_ID;

	/// <summary>
	/// Per-stage lamp value from the distance to the stage's reference, written to
	/// _Lamp_1.._Lamp_3. It is set to 0 when the stage is passed.
	/// </summary>
	public float[] ShitokLamp;

	/// <summary>
	/// Target RotateRichag local Y angles in degrees, one per stage. A press within ±10 of the
	/// current one passes the stage.
	/// </summary>
	public float[] Shitok_Ref;

	public Material ShitokLampMat;

	public float RichagFloat;

	/// <summary>
	/// Sent to the lamp material as _Var. On success, 1 plays SoundDone and 0 plays SoundDone2.
	/// </summary>
	public int ShitokPuzzle_Var;

	/// <summary>
	/// Picks the one-press behaviour in Shitok_Simple_OnFunc (1 to 6). Only 2 has a load replay.
	/// </summary>
	public int Shitok_Simple_ID;

	public bool Shitok_Simple;

	public bool Shitok_Simple_DefOFF;

	public GameObject ColliderOff;

	[Header(" TrainBarrier   ________________________________________________________")]
	public bool Train_Barrier;

	[Header("Generator Hand  _____________________________________ ")]
	public bool Generator_Hand;

	public bool Generator_Hand_On;

	/// <summary>
	/// Busy flag so a new Generator_Hand stroke does not start until the previous one finishes its
	/// 1 s charge step.
	/// </summary>
	private bool Generator_Hand_ActState;

	/// <summary>
	/// Mode-specific helper objects addressed by index. Each mode expects its own layout (the boat
	/// code reaches index 5), and a missing index throws.
	/// </summary>
	public GameObject[] ActionGO;

	[Header("Code Locker  _____________________________________ ")]
	public bool Code_Locker;

	public bool Code_Locker_State;

	/// <summary>
	/// 1 starts the FinalCity password timer (100) the first time the locker is used; it is then
	/// set to 0.
	/// </summary>
	public int Code_Locker_ID;

	public int Code_Locker_ID2;

	[Header("Elevator_Locker  _____________________________________ ")]
	public bool Elevator_Locker;

	public int Elevator_Locker_ID;

	[Header("Elevator_ZamokSimple _____________________________________ ")]
	public bool Elevator_ZamokSimple;

	/// <summary>
	/// Set only when the meter is won live, not on load. With Variant_ToolRichag 1 it adds the
	/// extra save and scene changes in ToolAction1_WinCorut.
	/// </summary>
	public bool Tool_Richag_FactAct;

	[Header(" Stairs   - лестница ________________________________________________________")]
	public bool Stairs;

	/// <summary>
	/// 0 is plain. 1 adds scene elements on start, cannot be descended or left at the bottom,
	/// climbs without input on the new-gamepad path, and disables its own trigger at the top. 2
	/// starts Spider_Roof_1 once at the top and then becomes 0.
	/// </summary>
	public int Stairs_ID;

	private Vector3 PosePointCash;

	private Vector3 LookPointCash;

	public bool StairsOn;

	/// <summary>
	/// Sideways look offset while climbing, clamped to ±0.5 on CameraTarget's local Z. VertCash is
	/// the vertical offset, clamped to -0.2..0.4.
	/// </summary>
	private float LookLeftRighsCash;

	private float VertCash;

	/// <summary>
	/// The detached hands follow this transform while climbing: they ease toward it before
	/// StairsCanMov and snap to it after.
	/// </summary>
	public Transform HandsParentStairs;

	private Vector3 HandsPoseCash;

	private Vector3 HandsRotCash;

	/// <summary>
	/// Climb direction: 1 up, -1 down, or easing to 0 when input stops. It is multiplied by
	/// Player_Controller.StairsSpeed and 0.402 per second to move PlayerPoseTarget.
	/// </summary>
	public float StairsSpeed;

	/// <summary>
	/// Footstep loop level. It eases toward 0.5 at rate 3 while moving and toward 0 otherwise; the
	/// loop plays from 0.05.
	/// </summary>
	private float StairsSpeedWalk;

	private float StairsSpeedFin;

	private float StairsSpeedCamera;

	/// <summary>
	/// Local-Y bounds of the climb. Going below DownMarker - 0.1 exits at the bottom; going above
	/// UpMarker + 0.1 starts StairsUpDone. World distance from the hands to each marker also
	/// chooses the end the player mounts at.
	/// </summary>
	public Transform DownMarker;

	public Transform UpMarker;

	/// <summary>
	/// Pose and look targets for the dismount at the top. UpLook0 is only used by CameraTargetUp.
	/// </summary>
	public Transform UpPose;

	public Transform UpLook;

	public Transform UpLook0;

	private float DistanceToMarkerDown;

	private float DistanceToMarkerUp;

	/// <summary>
	/// Delay before the hands attach to the stairs: 0 when mounting from the bottom, 0.3 from the
	/// top.
	/// </summary>
	private float HandGoneTimer;

	public bool UpTransform;

	[Header(" __________________________________________")]
	public GameObject StairsContur;

	[Header(" Cable Rubilnik ________________________________________________________")]
	public int Cable_Rubilnik_ID;

	/// <summary>
	/// Cable_Rubilnik marks the object whose use starts the sequence. Cable_Rubilnik_True on the
	/// ActionGO[1] object runs the meter. Cable_Rubilnik_Mode blocks a restart. TimeOut leaves 0.12
	/// s between strokes. CableEnter picks the shorter variant set up in Awake.
	/// </summary>
	public bool Cable_Rubilnik;

	public bool Cable_Rubilnik_True;

	public bool Cable_Rubilnik_Mode;

	public bool Cable_Rubilnik_TimeOut;

	public bool Cable_Rubilnik_CableEnter;

	/// <summary>
	/// In the CableEnter variant, Awake moves it to NewPoseTrigger and gives its BoxCollider
	/// Rubilnik_NewTrigger's center and size.
	/// </summary>
	public Transform RubilnikTrigger;

	public Transform NewPoseTrigger;

	public GameObject Rubilnik_Light;

	public BoxCollider Rubilnik_NewTrigger;

	[Header(" Verstak   - верстак ________________________________________________________")]
	public Verstak VerstakComp;

	public bool VerstakMode;

	/// <summary>
	/// True while the Verstak has the player. Together with VerstakCan it blocks re-entry from
	/// Use_Func.
	/// </summary>
	public bool VerstakOn;

	[Header(" Кровать ________________________________________________________")]
	public bool Sleep;

	public bool SleepOn;

	/// <summary>
	/// Set by Sleep_Win. It stops the sleep meter and the hold-to-exit until SleepOff clears it.
	/// </summary>
	public bool SleepMode;

	public bool SleepDone;

	public Transform Sleep_newTarget;

	[Header(" Кровать ________________________________________________________")]
	public bool Cascad_BookChoise;

	public bool Cascad_BookChoise_On;

	[Header(" Sound ________________________________________________________")]
	public AudioSource SoundDone;

	public AudioSource SoundDone2;

	public AudioClip[] SoundDone_Clip;

	/// <summary>
	/// Clip slots used differently per mode. Shitok_Richag uses 0 for the RotateRichag loop, 1 for
	/// a press, 2 for a stage passed and 3 for a miss; the cable uses 0, 6 and 7.
	/// </summary>
	public AudioSource[] Sound;

	[Header("New_Input  ________________________________________________________")]
	private New_Input controlsNew;

	/// <summary>
	/// WaitForSeconds objects cached once and reused by the coroutines below instead of creating a
	/// new wait each time.
	/// </summary>
	private readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);

	private readonly WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);

	private readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);

	private readonly WaitForSeconds wfs_1_2 = new WaitForSeconds(1.2f);

	private readonly WaitForSeconds wfs_2 = new WaitForSeconds(2f);

	private readonly WaitForSeconds wfs_3 = new WaitForSeconds(3f);

	private readonly WaitForSeconds wfs_4 = new WaitForSeconds(4f);

	private readonly WaitForSeconds wfs_5 = new WaitForSeconds(5f);

	private readonly WaitForSeconds wfs_6 = new WaitForSeconds(6f);

	public bool CanSave = true;

	/// <summary>
	/// Check_Simple_Free passes when this or Simple_Prop is true.
	/// </summary>
	public bool Player_Free = true;

	/// <summary>
	/// ±1 from the menu's YInvertID. Each look routine recomputes it before applying vertical
	/// input.
	/// </summary>
	private float YInvert = 1f;

	public int Life = 10;

	public float CanCameraMovSpeed = 1f;

	/// <summary>
	/// Delay before Anim[0] is enabled after a live meter win. It is skipped when the win is
	/// replayed on load.
	/// </summary>
	public float AnimTimer = 0.5f;

	/// <summary>
	/// Lerp speeds given to the player when most modes start. The matching exits reset the player's
	/// speeds to 1.
	/// </summary>
	public float PoseLerpSpeed = 1f;

	public float CameraLerpSpeed = 1f;

	/// <summary>
	/// Half-ranges for CameraTarget's local X and Z in TargetCamera_Update.
	/// </summary>
	public float X_Predel = 0.5f;

	public float Y_Predel = 0.5f;

	public float CameraControl_Speed = 1f;

	[Header(" HandsCash   ________________________________________________________")]
	public float HandsLerpSpeed = 1f;

	/// <summary>
	/// FOV used by the Verstak and Binokl. DoorLocker uses 70% of it while hacking and the full
	/// value with a plain key.
	/// </summary>
	public float CameraFOV = 40f;

	/// <summary>
	/// Chooses the pull side: true keeps only negative Mouse_X and stick input, false only
	/// positive. It also picks the _R animator bools and the left or right mouse hint.
	/// </summary>
	public bool LeftTrigger = true;

	/// <summary>
	/// Scales stroke gains. DifficultSet sets it every frame of a meter: DifID 0 gives 1.5, 1 gives
	/// 1, 2 gives 0.7.
	/// </summary>
	public float Richag_Diff = 1f;

	[Header(" ______________________")]
	public float Level = 1f;

	public float GamepadSpeed = 1f;

	/// <summary>
	/// State of the lock-failure comments. 0 plays the first comment and becomes 1 after 7 s; 1
	/// plays the second once. 1 or more with Locker_NeedHack 1 plays a third. -1 means none
	/// pending.
	/// </summary>
	public int DoorHelper = -1;

	/// <summary>
	/// 1 also plays CutSceneController Music[4] when the door opens.
	/// </summary>
	public int DoorLockerID = -1;

	/// <summary>
	/// When set, CameraProjector_OFF stops the video, power indicator and plug sound if the powered
	/// hand pose is showing.
	/// </summary>
	public bool CameraProjector_NeedCondens = true;

	/// <summary>
	/// Rotation limit in degrees on each side of zero for the projector camera. The vertical axis
	/// allows 2 more on its positive side.
	/// </summary>
	public float CameraRot_Predel = 5f;

	public float CameraRot_Speed = 1f;

	public float PeremotkaSpeed = 1f;

	/// <summary>
	/// Countdown between seek steps. Holding a direction jumps the video 40 frames every 0.2 s. It
	/// starts at 0.5, so the first jump of the session takes longer.
	/// </summary>
	private float PeremotkaTimer = 0.5f;

	public int Shitok_Puzzle_On = 1;

	/// <summary>
	/// Press depth. RotateRichag sinks PushButton * PushLevel, and the hands push forward by half
	/// of that.
	/// </summary>
	public float PushLevel = 0.5f;

	[Header(" Shitok Simple   ________________________________________________________")]
	public float Shitok_Simple_Timer = 2f;

	/// <summary>
	/// Extra wait at the top of the stairs before control returns, after the fixed 1 s.
	/// </summary>
	public float Stairs_Off_Timer = 1f;

	public float VolumeGlobal_Act = 1f;

	/// <summary>
	/// Cleared by VerstakOff and restored 1.2 s later, so a hold that closes the Verstak cannot
	/// reopen it at once.
	/// </summary>
	public bool VerstakCan = true;

	public bool Verstak_E_ButtonOff = true;

	/// <summary>
	/// Seconds the screen stays black in Sleep_Black_Corut before the wake-up sequence.
	/// </summary>
	public float SleepTime = 5f;

	[Header(" Для СОХРАНЕНИЯ ________________________________________________________")]
	public int FactGlavaNumber = 1;

	public int Level_ID = 1;

	[Header(" Ach_Activation ________________________________________________________")]
	public int Ach_Activation = -1;

	/// <summary>
	/// Arms this object for input. With new gamepad input, arming from off sets UseButtonState, so
	/// the use button still held from the triggering press is not read as a fresh press.
	/// </summary>
	public void On(bool _PlayerFree)
	{
		if (Player_Controller.KeyManager.NewGamepadInput && !Control)
		{
			UseButtonState = true;
		}
		Control = true;
	}

	/// <summary>
	/// Sets the first visual state from the inspector flags before play: lamps, simple-Richag pose
	/// and the cable layout.
	/// </summary>
	private void Awake()
	{
		// All three lamps start at 1 (unsolved). ShitokPuzzle_Var goes to the shader as _Var.
		if (Shitok_Richag && ShitokLampMat)
		{
			ShitokLampMat.SetFloat("_Lamp_1", 1f);
			ShitokLampMat.SetFloat("_Lamp_2", 1f);
			ShitokLampMat.SetFloat("_Lamp_3", 1f);
			ShitokLampMat.SetFloat("_Var", ShitokPuzzle_Var);
		}
		// An unsolved powered puzzle (On_State 0) starts with no red tint.
		if (Shitok_Puzzle_NeedCondens && On_State == 0)
		{
			ShitokLampMat.SetFloat("_Red_All", 0f);
		}
		// An ID 1 object that starts off hides Anim[2]'s object; Shitok_Simple_OnFunc shows it
		// again after Shitok_Simple_Timer.
		if (Shitok_Simple && Shitok_Simple_DefOFF && Shitok_Simple_ID == 1)
		{
			Anim[0].SetBool("Richag_Up", false);
			((Component)(object)Anim[2]).gameObject.SetActive(false);
		}
		// CableEnter layout: the trigger takes the new position and box, ActionGO[1] and
		// ActionGO[2] are hidden, and Anim[0] jumps to the OnlyCable state.
		if (Cable_Rubilnik_CableEnter)
		{
			RubilnikTrigger.position = NewPoseTrigger.position;
			Anim[0].SetTrigger("OnlyCable");
			ActionGO[1].SetActive(false);
			ActionGO[2].SetActive(false);
			((Component)(object)RubilnikTrigger).gameObject.GetComponent<BoxCollider>().center = Rubilnik_NewTrigger.center;
			((Component)(object)RubilnikTrigger).gameObject.GetComponent<BoxCollider>().size = Rubilnik_NewTrigger.size;
		}
	}

	public void SaveCameraTargetPose()
	{
		if ((bool)CameraTarget)
		{
			CameratargetDefPose = CameraTarget.position;
		}
	}

	/// <summary>
	/// controlsNew is fetched here, so the new-input stick reads in Update depend on Start having
	/// run.
	/// </summary>
	private void Start()
	{
		if (InputManager.Instance != null)
		{
			controlsNew = InputManager.Instance.controlsNew;
		}
		SaveCameraTargetPose();
		if (CameraProjector)
		{
			On_Fx.SetActive(false);
		}
		if (DoorLocker)
		{
			((Renderer)LockerLamp).enabled = false;
		}
		// These colliders stay off until the meter is won.
		if (ToolRichag && OtherCollider.Length >= 1)
		{
			BoxCollider[] otherCollider = OtherCollider;
			foreach (BoxCollider boxCollider in otherCollider)
			{
				((Collider)boxCollider).enabled = false;
			}
		}
		// The Anim[0] object stays hidden until a powered Shitok_Richag start shows it.
		if (Shitok_Richag)
		{
			((Component)(object)Anim[0]).gameObject.SetActive(false);
		}
		// First-start boat setup: the ActionGO[0] trigger and this collider are off and
		// ActionGO[3] is kinematic with no gravity until Fast_Puzzle_Done_Corut releases them.
		if (Boat_FirstStart)
		{
			((Collider)ActionGO[0].GetComponent<BoxCollider>()).enabled = false;
			ActionGO[1].GetComponent<Animator>().SetFloat("SpeedVave", 0f);
			((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
			ActionGO[3].GetComponent<Rigidbody>().useGravity = false;
			ActionGO[3].GetComponent<Rigidbody>().isKinematic = true;
		}
		if (Boat_Main || Boat_Exit)
		{
			Simple_Prop = true;
		}
	}

	/// <summary>
	/// Hands the player to VerstakComp. Movement and the CharacterController are switched off, pose
	/// and camera point at this object's targets, AnimatorCamera is switched off, and this
	/// component is passed in as VerstakComp.Tool_Action. The hold-exit then calls VerstakOff.
	/// </summary>
	public void VerstakOnFunc()
	{
		Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
		Player_Controller.InventarController.PlayerVerstak = true;
		Player_Controller.InventarController.InventarReset();
		Player_Controller.SitState = false;
		Player_Controller.InventarController.PlayerBusy = true;
		((Collider)Player_Controller.controller).enabled = false;
		Player_Controller.CameraControl = false;
		Player_Controller.PlayerPoseControl = false;
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
		Player_Controller.CameraTarget = CameraTarget;
		VerstakOn = true;
		((Behaviour)Do_Controller.Player_Controller.AnimatorCamera).enabled = false;
		Player_Controller.FOV_Ref = CameraFOV;
		VerstakComp.CameraFOV = CameraFOV;
		VerstakComp.Tool_Action = ((Component)(object)this).gameObject.GetComponent<ToolAction>();
		VerstakComp.Player_Controller = Player_Controller;
		VerstakComp.Item_Icon = Player_Controller.InventarController.Item_Verstak_Icon;
		VerstakComp.On();
		Player_Controller.PlayerWalkLoop_Mute();
	}

	/// <summary>
	/// Undoes VerstakOnFunc and starts the 1.2 s VerstakCan cooldown. The camera only turns forward
	/// when the Verstak is not in puzzle mode.
	/// </summary>
	public void VerstakOff()
	{
		VerstakCan = false;
		Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_Off(0.8f, 0.5f);
		((Collider)Player_Controller.controller).enabled = true;
		Player_Controller.CameraControl = true;
		Player_Controller.PlayerPoseControl = true;
		Player_Controller.InventarController.PlayerBusy = false;
		Player_Controller.InventarController.PlayerVerstak = false;
		VerstakOn = false;
		Control = false;
		if (!VerstakComp.PuzzleMode)
		{
			Player_Controller.MouseLook.CameraLookForwardCorut();
		}
		VerstakComp.Off(0);
		Player_Controller.PlayerWalkLoop_Def();
		Player_Controller.E_Button_Block.SetActive(false);
		Player_Controller.FOV_Ref = Player_Controller.FOV_Default;
		StartCoroutine(VerstakCan_Reset());
	}

	private IEnumerator VerstakCan_Reset()
	{
		yield return wfs_1_2;
		VerstakCan = true;
	}

	/// <summary>
	/// Looks at UpLook0 for one second, then returns the camera to CameraTarget.
	/// </summary>
	private IEnumerator CameraTargetUp()
	{
		Player_Controller.CameraTarget = UpLook0;
		yield return new WaitForSeconds(1f);
		Player_Controller.CameraTarget = CameraTarget;
	}

	/// <summary>
	/// After HandGoneTimer, switches the hands to the stairs pose, saves their local pose and
	/// parent, and detaches them. Update then moves them in world space toward HandsParentStairs.
	/// StairsCanMov follows 1.3 s later.
	/// </summary>
	private IEnumerator StairsStartHands()
	{
		Player_Controller.Player_SoundController.StairsReadyPlay();
		yield return new WaitForSeconds(HandGoneTimer);
		Player_Controller.HandsAnimator.SetBool("Stairs_On", true);
		HandsParentPose = Player_Controller.HandsAnimatorTR.localPosition;
		HandsParentRot = Player_Controller.HandsAnimatorTR.localEulerAngles;
		HandsParent = Player_Controller.HandsAnimatorTR.parent;
		Player_Controller.HandsAnimatorTR.parent = null;
		StartCoroutine(StairsCanMov());
	}

	/// <summary>
	/// Mounts the stairs at whichever end is nearer to the hands, then starts StairsStartHands.
	/// </summary>
	public void StairsStart()
	{
		if (Stairs_ID == 1 && (bool)Player_Controller.CutSceneController)
		{
			Player_Controller.CutSceneController.Elements_Act[62].SetActive(true);
			Player_Controller.CutSceneController.Elements_Act[63].SetActive(true);
			Player_Controller.CutSceneController.Sound[8].volume = 1f;
			Player_Controller.CutSceneController.Sound[9].volume = 1f;
			Player_Controller.CutSceneController.Off_Spider_Koridor1(2f);
		}
		StairsContur.SetActive(false);
		Player_Controller.SitState = false;
		Player_Controller.InventarController.InventarReset();
		Player_Controller.InventarController.PlayerBusy = true;
		Player_Controller.HandsLerpSpeedStairs = 8f;
		Player_Controller.Tool_Action = ((Component)(object)this).gameObject.GetComponent<ToolAction>();
		StairsOn = true;
		((Collider)Player_Controller.controller).enabled = false;
		Player_Controller.CameraControl = false;
		Player_Controller.PlayerPose_Y_Control = true;
		Player_Controller.PlayerPoseControl = false;
		Player_Controller.CameraLerpSpeed = CameraLerpSpeed;
		Player_Controller.PoseLerpSpeed = 3f;
		Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
		// Distances from the hands to both markers choose the end; on a tie the bottom is used.
		DistanceToMarkerDown = Vector3.Distance(Player_Controller.HandsAnimatorTR.position, DownMarker.position);
		DistanceToMarkerUp = Vector3.Distance(Player_Controller.HandsAnimatorTR.position, UpMarker.position);
		if (DistanceToMarkerDown <= DistanceToMarkerUp)
		{
			// Only PlayerPoseTarget's local Y moves to the chosen marker, so the player keeps X
			// and Z.
			PlayerPoseTarget.localPosition = new Vector3(PlayerPoseTarget.localPosition.x, DownMarker.localPosition.y, PlayerPoseTarget.localPosition.z);
			HandGoneTimer = 0f;
			Player_Controller.CameraAnimator.SetTrigger("CameraStairs_DownStart");
			Player_Controller.CameraTarget = CameraTarget;
			// Within 1 unit of the bottom marker (3 units for the top) the start animation plays
			// at 1.5x speed.
			if (Vector3.Distance(Player_Controller.HandsAnimatorTR.position, DownMarker.position) <= 1f)
			{
				Player_Controller.HandsAnimator.SetFloat("StairsStartSpeed", 1.5f);
			}
			else
			{
				Player_Controller.HandsAnimator.SetFloat("StairsStartSpeed", 1f);
			}
		}
		else
		{
			PlayerPoseTarget.localPosition = new Vector3(PlayerPoseTarget.localPosition.x, UpMarker.localPosition.y, PlayerPoseTarget.localPosition.z);
			HandGoneTimer = 0.3f;
			Player_Controller.CameraAnimator.SetTrigger("CameraStairs_UpStart");
			Player_Controller.CameraTarget = CameraTarget;
			if (Vector3.Distance(Player_Controller.HandsAnimatorTR.position, UpMarker.position) <= 3f)
			{
				Player_Controller.HandsAnimator.SetFloat("StairsStartSpeed", 1.5f);
			}
			else
			{
				Player_Controller.HandsAnimator.SetFloat("StairsStartSpeed", 1f);
			}
		}
		StartCoroutine(StairsStartHands());
	}

	/// <summary>
	/// Bottom exit, called from Update when the pose drops below DownMarker. Speed and look offsets
	/// are zeroed first so the animator's StairsSpeed reads 0; then the hands are reparented and
	/// player control returns. HandsPoseReset writes their pose 0.5 s later.
	/// </summary>
	public void StairsOff()
	{
		LookLeftRighsCash = (VertCash = (StairsSpeed = 0f));
		Player_Controller.HandsAnimator.SetFloat("StairsSpeed", StairsSpeed * Player_Controller.StairsSpeed);
		Player_Controller.StairsCanMov = false;
		Player_Controller.CameraAnimator.SetBool("StairsCanMov", false);
		Player_Controller.Tool_Action = null;
		Player_Controller.HandsAnimatorTR.parent = HandsParent;
		StartCoroutine(HandsPoseReset());
		Player_Controller.HandsAnimator.SetBool("Stairs_On", false);
		((Collider)Player_Controller.controller).enabled = true;
		Player_Controller.CameraControl = true;
		Player_Controller.PlayerPoseControl = true;
		Player_Controller.InventarController.PlayerBusy = false;
		Player_Controller.PlayerPose_Y_Control = false;
		Player_Controller.PoseLerpSpeed = 1f;
		Control = false;
		StairsContur.SetActive(true);
		Player_Controller.Player_SoundController.StairsReadyOff();
	}

	/// <summary>
	/// Death path: only stops input and hides the hands object. The player's stairs flags are not
	/// restored here.
	/// </summary>
	public void StairsHandOff_ifDead()
	{
		Control = false;
		((Component)Player_Controller.HandsAnimatorTR).gameObject.SetActive(false);
	}

	private IEnumerator StairsCanMov()
	{
		yield return new WaitForSeconds(1.3f);
		Player_Controller.CameraAnimator.SetBool("StairsCanMov", true);
		Player_Controller.StairsCanMov = true;
	}

	/// <summary>
	/// Top dismount. Clearing StairsCanMov before the first wait stops Update from starting this
	/// again on later frames. The player moves to UpPose/UpLook at half pose speed, then after 1 s
	/// plus Stairs_Off_Timer control returns as in StairsOff.
	/// </summary>
	private IEnumerator StairsUpDone()
	{
		// The Stairs_ID 2 cut-scene runs once; the id then becomes 0 and later climbs are plain.
		if (Stairs_ID == 2 && (bool)Player_Controller.CutSceneController)
		{
			Player_Controller.CutSceneController.Spider_Roof_1();
			Stairs_ID = 0;
		}
		Player_Controller.Tool_Action = null;
		Player_Controller.PoseLerpSpeed = 0.5f;
		Player_Controller.StairsCanMov = false;
		Player_Controller.CameraAnimator.SetBool("StairsCanMov", false);
		UpTransform = true;
		Player_Controller.PlayerPoseTarget = UpPose;
		Player_Controller.CameraTarget = UpLook;
		Player_Controller.CameraAnimator.SetTrigger("CameraStairs_UpStart");
		Player_Controller.Player_SoundController.StairsReadyOff();
		yield return new WaitForSeconds(1f);
		Player_Controller.PoseLerpSpeed = 1f;
		yield return new WaitForSeconds(Stairs_Off_Timer);
		UpTransform = false;
		Player_Controller.CameraControl = true;
		Player_Controller.PlayerPoseControl = true;
		StairsOn = false;
		Player_Controller.PlayerPose_Y_Control = false;
		((Collider)Player_Controller.controller).enabled = true;
		Player_Controller.InventarController.PlayerBusy = false;
		LookLeftRighsCash = (VertCash = (StairsSpeed = 0f));
		Player_Controller.HandsAnimator.SetFloat("StairsSpeed", StairsSpeed * Player_Controller.StairsSpeed);
		Player_Controller.HandsAnimator.SetBool("Stairs_On", false);
		Player_Controller.HandsAnimatorTR.parent = HandsParent;
		StartCoroutine(HandsPoseReset());
		Player_Controller.PoseLerpSpeed = 1f;
		Control = false;
		StairsContur.SetActive(true);
		// Stairs_ID 1 switches off its own trigger at the top, so those stairs are used once.
		if (Stairs_ID == 1)
		{
			((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		}
	}

	/// <summary>
	/// Enters the ToolRichag meter: freezes movement, points the player at the targets and starts
	/// ToolAction1Corut. ToolAct_ID tells the player controller the variant: 0 normal, 1 Wood.
	/// </summary>
	public void ToolAction1()
	{
		// Shkala is reset so a partial earlier attempt does not carry over.
		Shkala = 0f;
		ToolContur.SetActive(false);
		ToolRichagPause = true;
		((Collider)Player_Controller.controller).enabled = false;
		Player_Controller.InventarController.PlayerBusy = true;
		Player_Controller.Player_SoundController.Take_Item_Base_On(0.7f, 0.5f);
		Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
		Player_Controller.CameraTarget = CameraTarget;
		Player_Controller.CameraControl = false;
		Player_Controller.PlayerPoseControl = false;
		Player_Controller.CameraLerpSpeed = CameraLerpSpeed;
		Player_Controller.PoseLerpSpeed = PoseLerpSpeed;
		StartCoroutine(ToolAction1Corut());
		Player_Controller.ToolAct_ID = 0;
		if (Wood)
		{
			Player_Controller.ToolAct_ID = 1;
			ToolRichagEnterWood = true;
		}
	}

	/// <summary>
	/// Timeline: indicator flag at 0 s, hand and camera animator bools at 0.2 s, then at 0.6 s
	/// ToolRichagEnter opens the meter and the hints appear. Wood shows the Mouse_Down hint; the
	/// normal variant shows the left or right mouse hint.
	/// </summary>
	private IEnumerator ToolAction1Corut()
	{
		ToolRichagEnter_Indikator = true;
		yield return new WaitForSeconds(0.2f);
		Player_Controller.SitState = SitState;
		Player_Controller.CameraTarget = CameraTarget;
		Player_Controller.CameraControl = false;
		if (!Wood)
		{
			if (LeftTrigger)
			{
				Player_Controller.HandsAnimator.SetBool("ToolRichag_On", true);
				Player_Controller.CameraAnimator.SetBool("ToolRichag_On", true);
			}
			if (!LeftTrigger)
			{
				Player_Controller.HandsAnimator.SetBool("ToolRichag_On_R", true);
				Player_Controller.CameraAnimator.SetBool("ToolRichag_On_R", true);
			}
		}
		if (Wood)
		{
			Player_Controller.HandsAnimator.SetBool("Tool_Wood_On", true);
			Player_Controller.CameraAnimator.SetBool("Tool_Wood_On", true);
		}
		yield return new WaitForSeconds(0.4f);
		ToolRichagEnter = true;
		Player_Controller.CameraTarget = CameraTarget;
		Player_Controller.CameraControl = false;
		Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		Player_Controller.ShkalaQTE_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[3];
		Player_Controller.E_Button_Block.SetActive(true);
		Player_Controller.ShkalaQTE_Block.SetActive(true);
		if (Wood)
		{
			Player_Controller.Mouse_Down.SetActive(true);
		}
		if (!Wood)
		{
			if (LeftTrigger)
			{
				Player_Controller.Mouse_L_Or_R_On(0);
			}
			if (!LeftTrigger)
			{
				Player_Controller.Mouse_L_Or_R_On(1);
			}
		}
	}

	/// <summary>
	/// Leaves the meter in steps. UI and animator bools go off at once, the enter flags clear after
	/// 0.5 s, and player control returns after another 0.4 s. ToolRichagPause stays set until the
	/// end so Use_Func cannot restart mid-exit. _ID 2 continues into PlotinaDone.
	/// </summary>
	private IEnumerator ToolAction1_OFF(int _ID)
	{
		if ((bool)CameraTargetForward)
		{
			Player_Controller.CameraTarget = CameraTargetForward;
			Player_Controller.CameraLerpSpeed = 1f;
		}
		Player_Controller.E_Button_Block.SetActive(false);
		Player_Controller.ShkalaQTE_Block.SetActive(false);
		if (!Wood)
		{
			if (LeftTrigger)
			{
				Player_Controller.CameraAnimator.SetBool("ToolRichag_On", false);
				Player_Controller.HandsAnimator.SetBool("ToolRichag_On", false);
			}
			if (!LeftTrigger)
			{
				Player_Controller.CameraAnimator.SetBool("ToolRichag_On_R", false);
				Player_Controller.HandsAnimator.SetBool("ToolRichag_On_R", false);
			}
			Player_Controller.Player_SoundController.Tool_Luk_Abort(0);
		}
		if (Wood)
		{
			Player_Controller.HandsAnimator.SetBool("Tool_Wood_On", false);
			Player_Controller.CameraAnimator.SetBool("Tool_Wood_On", false);
			Player_Controller.Player_SoundController.Tool_Luk_Abort(1);
		}
		yield return wfs_05;
		ToolRichagEnterWood = false;
		ToolRichagEnter = false;
		ToolRichagEnter_Indikator = false;
		yield return new WaitForSeconds(0.4f);
		Player_Controller.PlayerPoseControl = true;
		((Collider)Player_Controller.controller).enabled = true;
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		Player_Controller.SitState = false;
		Player_Controller.CameraControl = true;
		Player_Controller.InventarController.PlayerBusy = false;
		ToolRichagPause = false;
		ToolContur.SetActive(true);
		if (_ID == 2)
		{
			StartCoroutine(PlotinaDone());
		}
	}

	/// <summary>
	/// ID 0 with LoadMode 0 is a live win, which animates and then exits. ToolDone calls it with
	/// (1, 1) as a load replay, which skips the animations and the exit.
	/// </summary>
	public void ToolAction1_Win(int ID, int LoadMode)
	{
		if (ColliderDestruct)
		{
			((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		}
		StartCoroutine(ToolAction1_WinCorut(ID, LoadMode));
	}

	/// <summary>
	/// Enables Anim[0]; a live win (ID 0) waits AnimTimer first.
	/// </summary>
	private IEnumerator AnimOn_Corut(int ID)
	{
		if (ID == 0)
		{
			yield return new WaitForSeconds(AnimTimer);
		}
		((Behaviour)Anim[0]).enabled = true;
	}

	public void Elevator_Zamok(int LoadMode)
	{
		if (Elevator_Locker_ID == 1)
		{
			((Component)(object)Player_Controller.CutSceneController.Music[1]).gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		}
		Player_Controller.CutSceneController.Elevator_Zamok(LoadMode, Anim[1]);
	}

	/// <summary>
	/// After a Variant_ToolRichag 2 win: hides the simple bots and moves the player to ActionGO[0]
	/// and ActionGO[1]. ActionGO[2]'s animator is enabled 1 s later and Sound[0] plays 1 s after
	/// that. 3 s later ToRoad_2 runs and task entries 14 and 8 are cleared.
	/// </summary>
	private IEnumerator PlotinaDone()
	{
		yield return new WaitForSeconds(0f);
		foreach (GameObject bot in Player_Controller.CutSceneController.SpawnController.Bot_List_Simple)
		{
			bot.SetActive(false);
		}
		Player_Controller.PlayerPoseControl = false;
		((Collider)Player_Controller.controller).enabled = false;
		Player_Controller.CameraLerpSpeed = 0.5f;
		Player_Controller.PoseLerpSpeed = 0.5f;
		Player_Controller.SitState = false;
		Player_Controller.CameraControl = false;
		Player_Controller.InventarController.PlayerBusy = true;
		Player_Controller.PlayerPoseTarget = ActionGO[0].transform;
		Player_Controller.CameraTarget = ActionGO[1].transform;
		yield return wfs_05;
		yield return wfs_05;
		Player_Controller.InventarController.InventarReset_AllGUI();
		((Behaviour)ActionGO[2].GetComponent<Animator>()).enabled = true;
		yield return new WaitForSeconds(1f);
		Sound[0].Play();
		yield return wfs_3;
		Player_Controller.CutSceneController.ToRoad_2();
		Player_Controller.InventarController.Tasks_Add_State[14] = 0;
		Player_Controller.InventarController.Tasks_Add_State[8] = 0;
	}

	private IEnumerator ToolAction1_WinCorut(int ID, int LoadMode)
	{
		Control = false;
		// On_State 1 is what LoadState later replays as a finished tool.
		On_State = 1;
		StartCoroutine(AnimOn_Corut(ID));
		// Variant 1: only a live win (Tool_Richag_FactAct) moves Save_Trigger_Comp[1] far below
		// the level, enables it and saves in restart mode. Load replays go straight to
		// Elevator_Zamok.
		if (Variant_ToolRichag == 1)
		{
			if (Tool_Richag_FactAct)
			{
				Player_Controller.CutSceneController.Elements_Act[69].SetActive(true);
				Player_Controller.InventarController.DronSignal = false;
				((Component)(object)Player_Controller.CutSceneController.Save_Trigger_Comp[1]).gameObject.transform.position = new Vector3(0f, -3000f, 0f);
				((Component)(object)Player_Controller.CutSceneController.Save_Trigger_Comp[1]).gameObject.SetActive(true);
				Player_Controller.IconAnim(0);
				Player_Controller.CutSceneController.Save_Trigger_Comp[1].SaveGame_RestartMode(true);
			}
			Elevator_Zamok(LoadMode);
		}
		if ((bool)Door)
		{
			Door.CloseID = 0;
		}
		if ((bool)DoorDoska)
		{
			DoorDoska.CloseID = 0;
		}
		if ((bool)DoskaPart)
		{
			DoskaPart.Play();
		}
		if (Wood)
		{
			StartCoroutine(DoorDoska_OffTimer());
		}
		// Live wins (LoadMode 0) play the finishing sounds; load replays stay silent.
		if (LoadMode == 0)
		{
			Player_Controller.Player_SoundController.Tool_Luk_Mov_Play(0f, 0f);
			if (Wood)
			{
				Player_Controller.Player_SoundController.Tool_Luk_Done(1);
			}
			else
			{
				Player_Controller.Player_SoundController.Tool_Luk_Done(0);
			}
			SoundDone.Play();
		}
		// On load the Wood object is hidden and made a solid dynamic body instead of being
		// animated away.
		if (LoadMode == 1 && Wood)
		{
			((Component)(object)Anim[0]).gameObject.SetActive(false);
			((Collider)((Component)(object)Anim[0]).gameObject.GetComponent<BoxCollider>()).isTrigger = false;
			((Component)(object)Anim[0]).gameObject.GetComponent<Rigidbody>().useGravity = true;
			((Component)(object)Anim[0]).gameObject.GetComponent<Rigidbody>().isKinematic = false;
		}
		// Only a live win runs the win animation (1 s for Wood) and the exit coroutine. Variant 2
		// exits with _ID 2 to reach PlotinaDone.
		if (ID == 0)
		{
			if (Wood)
			{
				Player_Controller.HandsAnimator.SetBool("Tool_Wood_Win", true);
				Player_Controller.CameraAnimator.SetBool("Tool_Wood_Win", true);
				yield return new WaitForSeconds(1f);
			}
			Player_Controller.HandsAnimator.SetBool("Tool_Wood_Win", false);
			Player_Controller.CameraAnimator.SetBool("Tool_Wood_Win", false);
			yield return new WaitForSeconds(0f);
			if (Variant_ToolRichag != 2)
			{
				StartCoroutine(ToolAction1_OFF(0));
			}
			if (Variant_ToolRichag == 2)
			{
				StartCoroutine(ToolAction1_OFF(2));
			}
		}
		if (OtherCollider.Length >= 1 && OtherCollider.Length >= 1)
		{
			((Collider)OtherCollider[0]).enabled = true;
		}
	}

	/// <summary>
	/// 2 s after a Wood win the board's collider becomes solid. 1 s later its animator stops and,
	/// if it has a Rigidbody, it falls under gravity.
	/// </summary>
	private IEnumerator DoorDoska_OffTimer()
	{
		yield return new WaitForSeconds(2f);
		if ((bool)DoorDoska)
		{
			DoorDoska.CloseID = 0;
		}
		((Collider)DoskaCollider).isTrigger = false;
		yield return new WaitForSeconds(1f);
		if ((bool)DoskaAnim_Comp)
		{
			((Behaviour)DoskaAnim_Comp).enabled = false;
		}
		if ((bool)DoskaRigid_Comp)
		{
			DoskaRigid_Comp.useGravity = true;
			DoskaRigid_Comp.isKinematic = false;
			((Collider)DoskaCollider).isTrigger = false;
		}
		if ((bool)DoorDoska2)
		{
			DoorDoska.DoorHardOpen = true;
			DoorDoska.DoorFreeze_Off();
		}
	}

	/// <summary>
	/// Starts the key-at-lock interaction after Use_Func confirmed key item 6. Without KeyHacker,
	/// Locker_NeedHack decides at once and DoorLockerAutoOFF leaves after 2 s. With KeyHacker, the
	/// hack screen opens after 2 s and the player stays until KeyHack_Done or a hold-exit.
	/// </summary>
	public void DoorLockerAct_1()
	{
		Player_Controller.Player_SoundController.Take_Item_Base_On(0.9f, 0.5f);
		((Behaviour)Player_Controller.AnimatorCamera).enabled = false;
		Player_Controller.SitState = false;
		Player_Controller.InventarController.PlayerBusy = true;
		EnterLocker_Done = true;
		((Collider)Player_Controller.controller).enabled = false;
		Player_Controller.PoseLerpSpeed = PoseLerpSpeed;
		Player_Controller.CameraLerpSpeed = CameraLerpSpeed;
		if (Y_Correct_Mode)
		{
			Y_Correct();
		}
		Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
		Player_Controller.CameraTarget = CameraTarget;
		Player_Controller.CameraControl = false;
		Player_Controller.PlayerPoseControl = false;
		Player_Controller.InventarController.TakeKey();
		Exit = 0f;
		HandsParentPose = Player_Controller.HandsAnimatorTR.localPosition;
		HandsParentRot = Player_Controller.HandsAnimatorTR.localEulerAngles;
		HandsParent = Player_Controller.HandsAnimatorTR.parent;
		Player_Controller.HandsAnimatorTR.parent = HandsTarget;
		// FOV is saved and set to 70% of CameraFOV for the hack view; the plain-key branch below
		// sets it back to CameraFOV.
		CameraFOV_Cash = Player_Controller.FOV_Ref;
		Player_Controller.FOV_Ref = CameraFOV * 0.7f;
		if (!Player_Controller.InventarController.KeyHacker)
		{
			Player_Controller.FOV_Ref = CameraFOV;
			StartCoroutine(DoorLockerAutoOFF());
			if (Locker_NeedHack == 0)
			{
				StartCoroutine(DoorOpen());
			}
			if (Locker_NeedHack == 1)
			{
				StartCoroutine(DoorOpen_Fail());
				if (DoorHelper >= 1)
				{
					StartCoroutine(DoorLockerFail_Comment_2());
				}
			}
			return;
		}
		Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[2];
		Player_Controller.E_Button_Block.SetActive(true);
		AnimatorCamera_Cash = ((Behaviour)Player_Controller.AnimatorCamera).enabled;
		((Behaviour)Player_Controller.AnimatorCamera).enabled = false;
		StartCoroutine(KeyHacker_Screen_On());
	}

	/// <summary>
	/// Passes this component to KeyHack_On so the hack screen can report back through KeyHack_Done.
	/// </summary>
	private IEnumerator KeyHacker_Screen_On()
	{
		yield return wfs_2;
		Player_Controller.InventarController.KeyHack_On(((Component)(object)this).gameObject.GetComponent<ToolAction>());
		DoorLockerHackMode = true;
	}

	public void KeyHacker_Screen_Off()
	{
		Player_Controller.InventarController.KeyUpgrade1_Screen.SetActive(false);
		if ((bool)Player_Controller.InventarController.KeyScreen_GO)
		{
			Player_Controller.InventarController.KeyScreen_GO.SetActive(false);
		}
	}

	/// <summary>
	/// Hack success: the lock's collider goes off so it cannot be used again, then the same open
	/// sequence and 2 s auto-leave as the plain key run.
	/// </summary>
	public void KeyHack_Done()
	{
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		StartCoroutine(DoorOpen());
		StartCoroutine(DoorLockerAutoOFF());
		Player_Controller.Player_SoundController.Key_Loop.Stop();
	}

	/// <summary>
	/// Gives control back and sets FOV_FromMenu, then raises the camera's current FOV by 5.
	/// PlayerBusy stays true until the 2 s DoorLockerPauseCorut ends.
	/// </summary>
	public void DoorLockerAct_1_OFF()
	{
		Player_Controller.Player_SoundController.Key_Loop.Stop();
		Player_Controller.Player_SoundController.Take_Item_Base_On(0.7f, 0.15f);
		DoorLockerHackMode = false;
		EnterLocker_Done = false;
		((Collider)Player_Controller.controller).enabled = true;
		Player_Controller.CameraControl = true;
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		Player_Controller.PlayerPoseControl = true;
		Player_Controller.InventarController.TakeKeyOff();
		Exit = 0f;
		Player_Controller.MouseLook.CameraLookForwardCorut();
		Player_Controller.HandsAnimatorTR.parent = HandsParent;
		StartCoroutine(HandsPoseReset());
		Player_Controller.FOV_Ref = Player_Controller.FOV_FromMenu;
		Player_Controller.PlayerCamera.fieldOfView += 5f;
		Control = false;
		StartCoroutine(DoorLockerPauseCorut());
		Player_Controller.E_Button_Block.SetActive(false);
		KeyHacker_Screen_Off();
	}

	private IEnumerator DoorLockerAutoOFF()
	{
		yield return wfs_2;
		DoorLockerAct_1_OFF();
		Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
	}

	/// <summary>
	/// Timed lamp sequence: clip 1 at 1 s, red lamp at 1.3 s, door unlocked (CloseID 0, On_State 1)
	/// with a blue lamp at 1.8 s, lamp off and clip 0 at 2.8 s. Door must be assigned. Its
	/// automatic animator and blocking collider are handled only if present.
	/// </summary>
	private IEnumerator DoorOpen()
	{
		yield return new WaitForSeconds(1f);
		SoundDone2.clip = SoundDone_Clip[1];
		SoundDone2.Play();
		yield return new WaitForSeconds(0.3f);
		((Renderer)LockerLamp).enabled = true;
		LockerLamp.color = LampCol_Red;
		yield return wfs_05;
		Door.CloseID = 0;
		On_State = 1;
		LockerLamp.color = LampCol_Blue;
		SoundDone.Play();
		yield return new WaitForSeconds(1f);
		((Renderer)LockerLamp).enabled = false;
		SoundDone2.clip = SoundDone_Clip[0];
		SoundDone2.Play();
		if ((bool)Door && (bool)((Component)(object)Door).gameObject.GetComponent<AudioSource>())
		{
			((Component)(object)Door).gameObject.GetComponent<AudioSource>().Play();
		}
		if (DoorLockerID == 1)
		{
			Player_Controller.CutSceneController.Music[4].Play();
		}
		if ((bool)Door.Anim_Automat)
		{
			Door.Anim_Automat.SetTrigger("OpenAutomate");
		}
		if ((bool)Door.BoxCollider_Automat)
		{
			((Collider)Door.BoxCollider_Automat).enabled = false;
		}
	}

	/// <summary>
	/// Failed key: the lamp shows red from 1.3 s to 2.0 s.
	/// </summary>
	private IEnumerator DoorOpen_Fail()
	{
		yield return new WaitForSeconds(1.3f);
		((Renderer)LockerLamp).enabled = true;
		LockerLamp.color = LampCol_Red;
		yield return new WaitForSeconds(0.7f);
		((Renderer)LockerLamp).enabled = false;
	}

	/// <summary>
	/// Runs 0.5 s after the hands are reparented. For Player_ID 0 the saved pose is written, then
	/// replaced by the fixed local position (-1.3, 0.2, -2.7) and rotation (-155, 180, -180). For
	/// Player_ID 1 the saved pose is written to the killer hands.
	/// </summary>
	private IEnumerator HandsPoseReset()
	{
		yield return wfs_05;
		if (Player_Controller.Player_ID == 0)
		{
			Player_Controller.HandsAnimatorTR.localPosition = HandsParentPose;
			Player_Controller.HandsAnimatorTR.localEulerAngles = HandsParentRot;
			HandsParent_Vector3.x = -1.3f;
			HandsParent_Vector3.y = 0.2f;
			HandsParent_Vector3.z = -2.7f;
			Player_Controller.HandsAnimatorTR.localPosition = HandsParent_Vector3;
			HandsParent_Vector3.x = -155f;
			HandsParent_Vector3.y = 180f;
			HandsParent_Vector3.z = -180f;
			Player_Controller.HandsAnimatorTR.localEulerAngles = HandsParent_Vector3;
		}
		if (Player_Controller.Player_ID == 1)
		{
			Player_Controller.HandsKillerAnimatorTR.localPosition = HandsParentPose;
			Player_Controller.HandsKillerAnimatorTR.localEulerAngles = HandsParentRot;
		}
	}

	private IEnumerator DoorLockerPauseCorut()
	{
		DoorLockerPause = true;
		yield return wfs_2;
		DoorLockerPause = false;
		Player_Controller.InventarController.PlayerBusy = false;
	}

	/// <summary>
	/// Drops Control unless this object's interaction is running. DoorLocker, Stairs, Verstak,
	/// CameraProjector, ToolRichag, Shitok_Richag and Sleep each keep it while active. An object
	/// with none of these modes loses Control on every call.
	/// </summary>
	public void Off()
	{
		if (DoorLocker && !EnterLocker_Done)
		{
			Control = false;
		}
		if (Stairs && !StairsOn)
		{
			Control = false;
		}
		if (VerstakMode && !VerstakOn)
		{
			Control = false;
		}
		if (CameraProjector && !Player_Controller.InventarController.CameraProjector)
		{
			Control = false;
		}
		if (ToolRichag && !ToolRichagEnterWood && !ToolRichagEnter_Indikator)
		{
			Control = false;
		}
		if (Shitok_Richag && !Shitok_Richag_On)
		{
			Control = false;
		}
		if (Sleep && !SleepOn)
		{
			Control = false;
		}
		if (!Stairs && !DoorLocker && !VerstakOn && !CameraProjector && !Shitok_Richag_On && !SleepOn && !ToolRichag)
		{
			Control = false;
		}
	}

	/// <summary>
	/// Moves CameraTarget locally on X from horizontal input and on Z from vertical input, clamped
	/// to ±X_Predel and ±Y_Predel. Example with sensitivity and speed 1: a mouse value of 100 moves
	/// X by 0.1, so X_Predel 0.5 is reached in five such frames.
	/// </summary>
	public void TargetCamera_Update()
	{
		LookPointCash = CameraTarget.localPosition;
		LookPointCash.x -= Mouse_XSt * 0.001f * Player_Controller.Menu_Script.MSensFloat * CameraControl_Speed + Mouse_XGamepad_ST * Time.deltaTime * 2f * Player_Controller.Menu_Script.MSensFloat * CameraControl_Speed;
		if (LookPointCash.x <= 0f - X_Predel)
		{
			LookPointCash.x = 0f - X_Predel;
		}
		if (LookPointCash.x >= X_Predel)
		{
			LookPointCash.x = X_Predel;
		}
		if (Player_Controller.Menu_Script.YInvertID == 1)
		{
			YInvert = -1f;
		}
		else
		{
			YInvert = 1f;
		}
		LookPointCash.z += Mouse_YSt * 0.001f * Player_Controller.Menu_Script.MSensFloat * CameraControl_Speed * YInvert - Mouse_YGamepad_ST * Time.deltaTime * 2f * Player_Controller.Menu_Script.MSensFloat * CameraControl_Speed * YInvert;
		if (LookPointCash.z <= 0f - Y_Predel)
		{
			LookPointCash.z = 0f - Y_Predel;
		}
		if (LookPointCash.z >= Y_Predel)
		{
			LookPointCash.z = Y_Predel;
		}
		CameraTarget.localPosition = LookPointCash;
	}

	/// <summary>
	/// Unity returns Euler angles as 0..360, so limits are tested in two bands. Values from the
	/// limit up to 10 clamp to +limit; values from 200 up to 360 - limit clamp to -limit. With
	/// CameraRot_Predel 5 on the horizontal axis: 7 becomes 5, 350 becomes 355, and 3 or 358 pass
	/// unchanged.
	/// </summary>
	public void CameraProjector_Rotate()
	{
		CameraRot_Cash = CameraRot_Hor.localEulerAngles;
		CameraRot_Cash.z += Mouse_XSt * 0.02f * Player_Controller.Menu_Script.MSensFloat * CameraControl_Speed * CameraRot_Speed + Mouse_XGamepad_ST * Time.deltaTime * 15f * Player_Controller.Menu_Script.MSensFloat * CameraControl_Speed * CameraRot_Speed;
		if (CameraRot_Cash.z >= CameraRot_Predel && CameraRot_Cash.z <= 10f)
		{
			CameraRot_Cash.z = CameraRot_Predel;
		}
		if (CameraRot_Cash.z <= 360f - CameraRot_Predel && CameraRot_Cash.z >= 200f)
		{
			CameraRot_Cash.z = 360f - CameraRot_Predel;
		}
		CameraRot_Hor.localEulerAngles = CameraRot_Cash;
		if (Player_Controller.Menu_Script.YInvertID == 1)
		{
			YInvert = -1f;
		}
		else
		{
			YInvert = 1f;
		}
		CameraRot_Cash2 = CameraRot_Vert.localEulerAngles;
		CameraRot_Cash2.x += Mouse_YSt * 0.02f * Player_Controller.Menu_Script.MSensFloat * CameraControl_Speed * CameraRot_Speed * YInvert - Mouse_YGamepad_ST * Time.deltaTime * 15f * Player_Controller.Menu_Script.MSensFloat * CameraControl_Speed * CameraRot_Speed * YInvert;
		if (CameraRot_Cash2.x >= CameraRot_Predel + 2f && CameraRot_Cash2.x <= 10f)
		{
			CameraRot_Cash2.x = CameraRot_Predel + 2f;
		}
		if (CameraRot_Cash2.x <= 360f - CameraRot_Predel && CameraRot_Cash2.x >= 200f)
		{
			CameraRot_Cash2.x = 360f - CameraRot_Predel;
		}
		CameraRot_Vert.localEulerAngles = CameraRot_Cash2;
	}

	/// <summary>
	/// Head-look while climbing. The sideways offset (±0.5, written to local Z) and vertical offset
	/// (-0.2..0.4, added to pose height + 0.6) are summed from mouse and stick and written to
	/// CameraTarget. StairsOff and StairsUpDone zero them.
	/// </summary>
	public void StairsUpdate()
	{
		LookPointCash = CameraTarget.localPosition;
		if (Player_Controller.Menu_Script.YInvertID == 1)
		{
			YInvert = -1f;
		}
		else
		{
			YInvert = 1f;
		}
		LookLeftRighsCash += Mouse_XSt * 0.002f * Player_Controller.Menu_Script.MSensFloat + Mouse_XGamepad_ST * Time.deltaTime * 2f * Player_Controller.Menu_Script.MSensFloat;
		VertCash += Mouse_YSt * 0.002f * Player_Controller.Menu_Script.MSensFloat * YInvert - Mouse_YGamepad_ST * Time.deltaTime * 2f * Player_Controller.Menu_Script.MSensFloat * YInvert;
		if (LookLeftRighsCash >= 0.5f)
		{
			LookLeftRighsCash = 0.5f;
		}
		if (LookLeftRighsCash <= -0.5f)
		{
			LookLeftRighsCash = -0.5f;
		}
		if (VertCash >= 0.4f)
		{
			VertCash = 0.4f;
		}
		if (VertCash <= -0.2f)
		{
			VertCash = -0.2f;
		}
		LookPointCash.y = PlayerPoseTarget.localPosition.y + 0.6f + VertCash;
		LookPointCash.z = LookLeftRighsCash;
		CameraTarget.localPosition = LookPointCash;
	}

	private void Update()
	{
		// With the menu's ProfilerGO visible, the Profiler_VinPuzzle key starts Shitok_Dron_Cut
		// straight away on a drone-scene Shitok_Richag object.
		if ((bool)Player_Controller && Input.GetKeyDown(Player_Controller.Profiler_VinPuzzle) && (bool)Player_Controller.Menu_Script && (bool)Player_Controller.Menu_Script.ProfilerGO && Player_Controller.Menu_Script.ProfilerGO.activeSelf && Shitok_Richag && Shitok_DroneScene)
		{
			StartCoroutine(Shitok_Dron_Cut());
		}
		// These modes update the hold-to-leave progress bar even on frames where Control is off.
		if (VerstakOn || SleepOn || Generator_Hand_On || Code_Locker_State || Cascad_BookChoise_On)
		{
			Player_Controller.ShkalaProgress = Exit * 30f;
		}
		if (Stairs && StairsOn)
		{
			if (Player_Controller.StairsCanMov)
			{
				Vector2 leftStick = Vector2.zero;
				if (Player_Controller.KeyManager.New_Input_Mode)
				{
					// New-input stick Y is negated so that, as on the legacy axes, forward reads
					// negative; the forward tests use -0.4 or less.
					leftStick = controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>();
					leftStick.y *= -1f;
				}
				if (StairsSpeedWalk >= 0.05f)
				{
					Player_Controller.Player_SoundController.WalkLoop_Play(StairsSpeedWalk);
				}
				if (StairsSpeed >= 0.1f || StairsSpeed <= -0.1f)
				{
					StairsSpeedWalk = Mathf.Lerp(StairsSpeedWalk, 0.5f, Time.deltaTime * 3f);
				}
				else
				{
					StairsSpeedWalk = Mathf.Lerp(StairsSpeedWalk, 0f, Time.deltaTime * 3f);
				}
				// Forward sets speed 1 at once with no ramp. Backward sets -1 only for Stairs_ID 0
				// or 2, though StairsVector still flips.
				if (!Player_Controller.KeyManager.NewGamepadInput)
				{
					if (Input.GetKey(Player_Controller.KeyManager.ForwMovKey) || Input.GetAxis(KeyManager.ForwardBack_Mov) <= -0.4f)
					{
						StairsSpeed = 1f;
						Player_Controller.StairsVector = 1f;
					}
				}
				else if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= -0.4f || (Player_Controller.KeyManager.New_Input_Mode && leftStick.y <= -0.4f)) && Player_Controller.KeyManager.GamepadCanUse || Input.GetKey(Player_Controller.KeyManager.ForwMovKey) || Stairs_ID == 1)
				{
					StairsSpeed = 1f;
					Player_Controller.StairsVector = 1f;
				}
				if (!Player_Controller.KeyManager.NewGamepadInput)
				{
					if (Input.GetKey(Player_Controller.KeyManager.BackMovKey) || Input.GetAxis(KeyManager.ForwardBack_Mov) >= 0.4f)
					{
						if (Stairs_ID == 0 || Stairs_ID == 2)
						{
							StairsSpeed = -1f;
						}
						Player_Controller.StairsVector = -1f;
					}
					// With no key held and the axis inside ±0.35, speed eases to 0 at rate 25 and
					// snaps to 0 within ±0.1 (±0.3 on the gamepad path), if the player allows it
					// through StairsSpeedCanNull.
					if (!Input.GetKey(Player_Controller.KeyManager.BackMovKey) && !Input.GetKey(Player_Controller.KeyManager.ForwMovKey) && Input.GetAxis(KeyManager.ForwardBack_Mov) >= -0.35f && Input.GetAxis(KeyManager.ForwardBack_Mov) <= 0.35f && Player_Controller.StairsSpeedCanNull)
					{
						StairsSpeed = Mathf.Lerp(StairsSpeed, 0f, Time.deltaTime * 25f);
						if (StairsSpeed <= 0.1f && StairsSpeed >= -0.1f)
						{
							StairsSpeed = 0f;
						}
					}
				}
				else
				{
					if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= 0.4f || (Player_Controller.KeyManager.New_Input_Mode && leftStick.y >= 0.4f)) && Player_Controller.KeyManager.GamepadCanUse || Input.GetKey(Player_Controller.KeyManager.BackMovKey))
					{
						if (Stairs_ID == 0 || Stairs_ID == 2)
						{
							StairsSpeed = -1f;
						}
						Player_Controller.StairsVector = -1f;
					}
					if (Player_Controller.KeyManager.GamepadCanUse && !Input.GetKey(Player_Controller.KeyManager.BackMovKey) && !Input.GetKey(Player_Controller.KeyManager.ForwMovKey) && ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= -0.35f && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= 0.35f) || (Player_Controller.KeyManager.New_Input_Mode && leftStick.y >= -0.35f && leftStick.y <= 0.35f)) && Player_Controller.StairsSpeedCanNull)
					{
						StairsSpeed = Mathf.Lerp(StairsSpeed, 0f, Time.deltaTime * 25f);
						if (StairsSpeed <= 0.3f && StairsSpeed >= -0.3f)
						{
							StairsSpeed = 0f;
						}
					}
					if (!Player_Controller.KeyManager.GamepadCanUse && !Input.GetKey(Player_Controller.KeyManager.BackMovKey) && !Input.GetKey(Player_Controller.KeyManager.ForwMovKey) && Player_Controller.StairsSpeedCanNull)
					{
						StairsSpeed = Mathf.Lerp(StairsSpeed, 0f, Time.deltaTime * 25f);
						if (StairsSpeed <= 0.3f && StairsSpeed >= -0.3f)
						{
							StairsSpeed = 0f;
						}
					}
				}
				// Bottom exit only for Stairs_ID 0 and 2.
				if (PlayerPoseTarget.localPosition.y <= DownMarker.localPosition.y - 0.1f && (Stairs_ID == 0 || Stairs_ID == 2))
				{
					Player_Controller.StairsCanMov = false;
					StairsOn = false;
					StairsOff();
				}
				if (PlayerPoseTarget.localPosition.y >= UpMarker.localPosition.y + 0.1f)
				{
					StartCoroutine(StairsUpDone());
				}
			}
			Player_Controller.HandsAnimator.SetFloat("StairsSpeed", StairsSpeed * Player_Controller.StairsSpeed);
			StairsSpeedCamera = Mathf.Lerp(StairsSpeedCamera, Mathf.Abs(StairsSpeed), Time.deltaTime * 4f);
			Player_Controller.CameraAnimator.SetFloat("StairsFloat", StairsSpeedCamera);
			PosePointCash = PlayerPoseTarget.localPosition;
			// Climb rate is 0.402 local units per second times the player's StairsSpeed. At speed
			// 1 and multiplier 1 a 4-unit climb takes about 10 s.
			PosePointCash.y += Time.deltaTime * 0.402f * StairsSpeed * Player_Controller.StairsSpeed;
			PlayerPoseTarget.localPosition = PosePointCash;
			// Detached hands ease toward HandsParentStairs until StairsCanMov, then snap to it
			// every frame.
			if (Player_Controller.HandsAnimatorTR.parent == null)
			{
				if (!Player_Controller.StairsCanMov)
				{
					Player_Controller.HandsAnimatorTR.position = Vector3.Lerp(Player_Controller.HandsAnimatorTR.position, HandsParentStairs.position, Time.deltaTime * Player_Controller.HandsLerpSpeedStairs);
					Player_Controller.HandsAnimatorTR.rotation = Quaternion.Lerp(Player_Controller.HandsAnimatorTR.rotation, Quaternion.Euler(HandsParentStairs.eulerAngles), Time.deltaTime * Player_Controller.HandsLerpSpeedStairs);
				}
				if (Player_Controller.StairsCanMov)
				{
					Player_Controller.HandsAnimatorTR.position = HandsParentStairs.position;
					Player_Controller.HandsAnimatorTR.rotation = HandsParentStairs.rotation;
				}
			}
			StairsUpdate();
		}
		if (Control)
		{
			if (CanCameraMov && Shitok_Richag)
			{
				CameraTarget.position = Vector3.Lerp(CameraTarget.position, CameratargetDefPose, Time.deltaTime * 5f);
				CameraTarget.position -= Do_Controller.Player_Controller.CameraPose.TransformDirection(Vector3.left) * (Mouse_XSt * 0.07f + Mouse_XGamepad_ST) * 0.0005f * CanCameraMovSpeed;
				CameraTarget.position += Do_Controller.Player_Controller.CameraPose.TransformDirection(Vector3.up) * (Mouse_YSt * 0.07f - Mouse_YGamepad_ST) * 0.001f * CanCameraMovSpeed;
			}
			// While the video effect is on, left and right seek the projector video 40 frames at a
			// time.
			if (CameraProjector && On_Fx.activeSelf)
			{
				if (!Player_Controller.KeyManager.NewGamepadInput)
				{
					if (Input.GetKey(Player_Controller.KeyManager.RightMovKey) || Input.GetAxis(KeyManager.LeftRight_Mov) >= 0.4f)
					{
						CameraProjector_Peremotka_Plus();
					}
					if (Input.GetKey(Player_Controller.KeyManager.LeftMovKey) || Input.GetAxis(KeyManager.LeftRight_Mov) <= -0.4f)
					{
						CameraProjector_Peremotka_Reverse();
					}
				}
				else
				{
					Vector2 projectorStick = Vector2.zero;
					if (Player_Controller.KeyManager.New_Input_Mode)
					{
						projectorStick = controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>();
					}
					if (Input.GetKey(Player_Controller.KeyManager.RightMovKey) || (!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.4f) || (Player_Controller.KeyManager.New_Input_Mode && projectorStick.x >= 0.4f))
					{
						CameraProjector_Peremotka_Plus();
					}
					if (Input.GetKey(Player_Controller.KeyManager.LeftMovKey) || (!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.4f) || (Player_Controller.KeyManager.New_Input_Mode && projectorStick.x <= -0.4f))
					{
						CameraProjector_Peremotka_Reverse();
					}
				}
			}
			if ((bool)PlayerPoseTarget_CorrectorXZ)
			{
				PoseTarget_CorrectorXZ_Func();
			}
			if (TargetCamera_Control)
			{
				TargetCamera_Update();
			}
			if (CameraProjector_Rot_Mode && Player_Controller.InventarController.CameraProjector)
			{
				CameraProjector_Rotate();
			}
			// Hands ease to their local origin. Z aims at PushButton * PushLevel * 0.5 and uses 60
			// times the rate while a press is in progress (PushButton at least 0.1), so the push
			// shows at once.
			if (EnterLocker_Done || Player_Controller.InventarController.CameraProjector || Shitok_Richag_On)
			{
				if (Player_Controller.Player_ID == 0)
				{
					HandsLerpPose = Player_Controller.HandsAnimatorTR.localPosition;
				}
				if (Player_Controller.Player_ID == 1)
				{
					HandsLerpPose = Player_Controller.HandsKillerAnimatorTR.localPosition;
				}
				float pushLerpFactor = 1f;
				if (PushButton >= 0.1f)
				{
					pushLerpFactor = 60f;
				}
				HandsLerpPose.x = Mathf.Lerp(HandsLerpPose.x, 0f, Time.deltaTime * HandsLerpSpeed * 3f);
				HandsLerpPose.y = Mathf.Lerp(HandsLerpPose.y, 0f, Time.deltaTime * HandsLerpSpeed * 3f);
				HandsLerpPose.z = Mathf.Lerp(HandsLerpPose.z, PushButton * PushLevel * 0.5f, Time.deltaTime * HandsLerpSpeed * 3f * pushLerpFactor);
				if (Player_Controller.Player_ID == 0)
				{
					Player_Controller.HandsAnimatorTR.localPosition = HandsLerpPose;
				}
				if (Player_Controller.Player_ID == 1)
				{
					Player_Controller.HandsKillerAnimatorTR.localPosition = HandsLerpPose;
				}
				if (Player_Controller.Player_ID == 0)
				{
					Player_Controller.HandsAnimatorTR.localRotation = Quaternion.Lerp(Player_Controller.HandsAnimatorTR.localRotation, Quaternion.Euler(0f, 0f, 0f), Time.deltaTime * HandsLerpSpeed * 3f);
				}
				if (Player_Controller.Player_ID == 1)
				{
					Player_Controller.HandsKillerAnimatorTR.localRotation = Quaternion.Lerp(Player_Controller.HandsKillerAnimatorTR.localRotation, Quaternion.Euler(0f, 0f, 0f), Time.deltaTime * HandsLerpSpeed * 3f);
				}
				Player_Controller.ShkalaProgress = Exit * 30f;
			}
			// Input is sampled only for these modes; for others the Mouse fields keep their last
			// values.
			if ((ToolRichag && ToolRichagEnter) || StairsOn || CameraProjector || Shitok_Richag || (Sleep && SleepOn) || (Generator_Hand && Generator_Hand_On) || Cable_Rubilnik_True || (Cascad_BookChoise && Cascad_BookChoise_On))
			{
				Mouse_XSt = Input.GetAxis(KeyManager.Mouse_X);
				Mouse_YSt = Input.GetAxis(KeyManager.Mouse_Y);
				if (!Wood)
				{
					// Mouse_X and Mouse_Y are scaled by 0.2 * FPS_Count._fpsLerp * 0.01.
					Mouse_X = Input.GetAxis(KeyManager.Mouse_X) * 0.2f * Player_Controller.MouseLook.FPS_Count._fpsLerp * 0.01f;
					Mouse_Y = Input.GetAxis(KeyManager.Mouse_Y) * 0.2f * Player_Controller.MouseLook.FPS_Count._fpsLerp * 0.01f;
					if (!Player_Controller.KeyManager.NewGamepadInput)
					{
						Mouse_XGamepad = Input.GetAxis(KeyManager.Mouse_X_Gamepad) * 0.8f;
						Mouse_YGamepad = Input.GetAxis(KeyManager.Mouse_Y_Gamepad) * 0.8f;
					}
					else if (KeyManager.GamepadCanUse)
					{
						if (!KeyManager.New_Input_Mode)
						{
							Mouse_XGamepad = GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One) * 0.9f * GamepadSpeed;
							Mouse_YGamepad = GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One) * 0.9f * GamepadSpeed;
						}
						if (KeyManager.New_Input_Mode)
						{
							Vector2 rightStick = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();
							Mouse_XGamepad = rightStick.x * 0.9f * GamepadSpeed;
							Mouse_YGamepad = rightStick.y * -0.9f * GamepadSpeed;
						}
					}
					else
					{
						Mouse_XGamepad = 0f;
						Mouse_YGamepad = 0f;
					}
				}
				// Wood is driven by the vertical mouse axis times -0.2 into Mouse_X, so moving the
				// mouse down gives positive values.
				if (Wood)
				{
					Mouse_X = Input.GetAxis(KeyManager.Mouse_Y) * -0.2f * Player_Controller.MouseLook.FPS_Count._fpsLerp * 0.01f;
					if (!Player_Controller.KeyManager.NewGamepadInput)
					{
						Mouse_XGamepad = Input.GetAxis(KeyManager.Mouse_Y_Gamepad) * 0.8f;
					}
					else
					{
						if (!KeyManager.New_Input_Mode)
						{
							Mouse_XGamepad = GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One) * 0.8f;
						}
						if (KeyManager.New_Input_Mode)
						{
							Vector2 woodStick = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();
							Mouse_XGamepad = woodStick.y * -0.8f;
						}
					}
				}
				// Stick dead zone: values within ±0.1 count as 0 in the _ST copies.
				Mouse_XGamepad_ST = Mouse_XGamepad;
				if (Mouse_XGamepad_ST <= 0.1f && Mouse_XGamepad_ST >= -0.1f)
				{
					Mouse_XGamepad_ST = 0f;
				}
				Mouse_YGamepad_ST = Mouse_YGamepad;
				if (Mouse_YGamepad_ST <= 0.1f && Mouse_YGamepad_ST >= -0.1f)
				{
					Mouse_YGamepad_ST = 0f;
				}
			}
			// The frame's input is added to RichagLimit and, while inside ±RichagLim, to
			// RotateRichag's local Y, so the angle follows the summed travel. Sound[0] volume
			// follows the size of the change; pitch is 1 for changes of 0.1 or more, otherwise
			// 0.85.
			if (Player_Controller.E_Button_Block.activeSelf && Shitok_Richag && Shitok_Richag_On)
			{
				RichagLimit += Mouse_XSt * 0.07f + Mouse_XGamepad_ST;
				if (RichagLimit >= RichagLim + 0.1f)
				{
					RichagLimit = RichagLim + 0.1f;
				}
				if (RichagLimit <= 0f - RichagLim - 0.1f)
				{
					RichagLimit = 0f - RichagLim - 0.1f;
				}
				if (RichagLimit <= RichagLim && RichagLimit >= 0f - RichagLim)
				{
					RotateRichagCash = RotateRichag.localEulerAngles;
					RotateRichagCash.y += Mouse_XSt * 0.07f + Mouse_XGamepad_ST;
					RichagFloat = RotateRichagCash.y;
					Puzzle_Shitok_Score();
					RotateRichag.localEulerAngles = RotateRichagCash;
					float richagDelta = Mouse_XSt * 0.07f + Mouse_XGamepad_ST;
					Sound[0].volume = Mathf.Abs(richagDelta);
					if (richagDelta >= 0.1f)
					{
						Sound[0].pitch = 1f;
					}
					else
					{
						Sound[0].pitch = 0.85f;
					}
					if (!Sound[0].isPlaying)
					{
						Sound[0].Play();
					}
				}
				else
				{
					Sound[0].Stop();
				}
				Player_Controller.RichagLimit = RichagLimit;
			}
			// A fast downward mouse move (Mouse_YSt -18 or less) or stick 0.6 or more makes a
			// stroke; Generator_Hand_ActState drops repeats until the stroke finishes.
			if (Generator_Hand_On && (Mouse_YSt <= -18f || Mouse_YGamepad >= 0.6f))
			{
				StartCoroutine(Generator_Hand_ActAnim());
			}
			// One-sided pull: LeftTrigger keeps only negative mouse and stick values, otherwise
			// only positive ones, so moving the wrong way does nothing.
			if (ToolRichag && ToolRichagEnter)
			{
				if (LeftTrigger)
				{
					if (Mouse_X >= 0f)
					{
						Mouse_X = 0f;
					}
					if (Mouse_XGamepad >= 0f)
					{
						Mouse_XGamepad = 0f;
					}
				}
				if (!LeftTrigger)
				{
					if (Mouse_X <= 0f)
					{
						Mouse_X = 0f;
					}
					if (Mouse_XGamepad <= 0f)
					{
						Mouse_XGamepad = 0f;
					}
				}
				// blendX smooths |Mouse_X| at rate 12; the stick adds 1.2 * |stick|, capped at 3.
				// blend follows at rate 1.5, minus a flat 1.2 per second, with 0 as the floor, so
				// it stays up only under steady pulling.
				blendX = Mathf.Lerp(blendX, Mathf.Abs(Mouse_X), Time.deltaTime * 12f);
				Mouse_X = blendX + Mathf.Abs(Mouse_XGamepad) * 1.2f;
				if (Mouse_X >= 3f)
				{
					Mouse_X = 3f;
				}
				blend = Mathf.Lerp(blend, Mouse_X, Time.deltaTime * 1.5f);
				if (blend >= 0.01f)
				{
					blend -= Time.deltaTime * 1.2f;
				}
				if (blend <= 0f)
				{
					blend = 0f;
				}
			}
			// The cable meter counts only positive input and adds the stick's size to Mouse_X.
			if (Cable_Rubilnik_True)
			{
				if (Mouse_X <= 0f)
				{
					Mouse_X = 0f;
				}
				if (Mouse_XGamepad <= 0f)
				{
					Mouse_XGamepad = 0f;
				}
				Mouse_X += Mathf.Abs(Mouse_XGamepad);
			}
			if ((ToolRichag && ToolRichagEnter) || Cable_Rubilnik_True)
			{
				DifficultSet();
				ShkalaCash = Mouse_X;
				if (Wood)
				{
					// Wood: ActPower decays at (0.1 + Shkala) * 2.5 per second and Shkala at 0.13
					// per second. Each stroke adds 0.16 * Richag_Diff to Shkala. At normal
					// difficulty seven strokes give 1.12 before decay, so they must come fast
					// enough that decay costs less than 0.12.
					if (ActPower >= 0.01f)
					{
						ActPower -= Time.deltaTime * (0.1f + Shkala) * 2.5f;
					}
					if (Shkala >= 0.01f)
					{
						Shkala -= Time.deltaTime * 0.13f;
					}
					if (ShkalaCash >= 0.5f)
					{
						if (!Wood_Shkala)
						{
							Shkala += 0.16f * Richag_Diff;
							ActPower += 0.1f + Shkala;
							if (ActPower >= 1f)
							{
								ActPower = 1f;
							}
							Player_Controller.HandsAnimator.SetTrigger("Tool_Wood_Act");
							Wood_Shkala = true;
							Player_Controller.Player_SoundController.Tool_Luk_Scrip_Play(1, Shkala, 1f);
						}
					}
					else
					{
						Wood_Shkala = false;
					}
					blend = Mathf.Lerp(blend, ActPower, Time.deltaTime * 7f);
					Player_Controller.HandsAnimator.SetFloat("ToolRichag_Blend", blend);
					Player_Controller.CameraAnimator.SetFloat("ToolRichag_Blend", blend);
				}
				if (Cable_Rubilnik_True)
				{
					if (Shkala >= 0.01f)
					{
						Shkala -= Time.deltaTime * 0.08f;
					}
					// Cable: ShkalaCash is capped at 1.3. A stroke adds ShkalaCash * 0.12 *
					// Richag_Diff (0.17 when the stick reads 0.2 or more) and starts the 0.12 s
					// timeout. Capped at normal difficulty that is 0.156, about seven strokes
					// against a 0.08 per second drain.
					if (ShkalaCash >= 1.3f)
					{
						ShkalaCash = 1.3f;
					}
					if (ShkalaCash >= 0.5f)
					{
						if (!Richag_Shkala && Cable_Rubilnik_True && !Cable_Rubilnik_TimeOut)
						{
							Anim[0].SetTrigger("Cable_Act");
							Player_Controller.CameraAnimator.SetTrigger("Cable_Act_Cam");
							if (Mouse_XGamepad >= 0.2f)
							{
								Shkala += ShkalaCash * 0.17f * Richag_Diff;
							}
							else
							{
								Shkala += ShkalaCash * 0.12f * Richag_Diff;
							}
							Richag_Shkala = true;
							ShkalaCash = 0f;
							StartCoroutine(Cable_Rubilnik_TimeOut_Corut());
							Mouse_X = 0f;
						}
					}
					else
					{
						Richag_Shkala = false;
					}
				}
				// Continuous fill: while Mouse_X is 0.6 or more, blend at most 0.95 and ShkalaCash
				// at least 0.8, Shkala grows by ShkalaCash * 0.4 * Level per second. At the cap of
				// 2 with Level 1 that is 0.8 per second, about 1.25 s of pulling. Once blend
				// passes 0.95 the fill stops.
				if (!Wood)
				{
					if (Mouse_X >= 0.6f)
					{
						Player_Controller.Vibro_Gamepad.Tool_Vibro_Update();
						if (ShkalaCash >= 2f)
						{
							ShkalaCash = 2f;
						}
						if (blend <= 0.95f && ShkalaCash >= 0.8f && !Cable_Rubilnik_True)
						{
							Shkala += ShkalaCash * Time.deltaTime * 0.4f * Level;
						}
					}
					Player_Controller.HandsAnimator.SetFloat("ToolRichag_Blend", blend);
					Player_Controller.CameraAnimator.SetFloat("ToolRichag_Blend", blend * 2f);
					Player_Controller.Player_SoundController.Tool_Luk_Mov_Play(Mouse_X * 0.6f, VolumeGlobal_Act);
					if (Mouse_X >= 0.4f)
					{
						Player_Controller.Player_SoundController.Tool_Luk_Scrip_Play(0, 1f, 0.4f);
					}
				}
				Player_Controller.ShkalaProgress = Exit * 30f;
				Player_Controller.ShkalaQTEProgress = Shkala * 30f;
				// Winning resets Shkala in the same frame so the win fires once. The cable
				// finishes through Cable_Rubilnik_Win instead of ToolAction1_Win.
				if (Shkala >= 1f)
				{
					if (!Cable_Rubilnik_True)
					{
						Tool_Richag_FactAct = true;
						LukBarrier_On();
						ToolAction1_Win(0, 0);
					}
					if (Cable_Rubilnik_True)
					{
						StartCoroutine(Cable_Rubilnik_Win());
					}
					Shkala = 0f;
				}
			}
			// Only positive horizontal mouse fills this meter, at 0.3 * Mouse_X per second, plus
			// stick X when a gamepad can be used. After a win, SleepMode stops it.
			if ((Sleep && SleepOn) || (Cascad_BookChoise && Cascad_BookChoise_On))
			{
				if (!SleepMode)
				{
					if (KeyManager.GamepadCanUse)
					{
						if (Mouse_X >= 0.1f || Mouse_XGamepad_ST >= 0.1f)
						{
							Shkala += Time.deltaTime * Mouse_X * 0.3f + Time.deltaTime * Mouse_XGamepad_ST;
						}
					}
					else if (Mouse_X >= 0.1f)
					{
						Shkala += Time.deltaTime * Mouse_X * 0.3f;
					}
					if (Shkala >= 1f)
					{
						if (SleepOn)
						{
							Sleep_Win();
						}
						if (Cascad_BookChoise_On)
						{
							Cascad_BookChoise_Win();
						}
						Shkala = 0f;
					}
					Player_Controller.ShkalaQTEProgress = Shkala * 30f;
				}
			}
			// Legacy input fires Use_Func on button or key down. With new gamepad input the
			// gamepad button is edge-detected through UseButtonState.
			if (!KeyManager.NewGamepadInput)
			{
				if (Input.GetButtonDown(KeyManager.Enter) || Input.GetKeyDown(KeyManager.EnterKey))
				{
					Use_Func();
				}
			}
			else
			{
				if (Input.GetKeyDown(KeyManager.EnterKey))
				{
					Use_Func();
				}
				if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))
				{
					if (!UseButtonState)
					{
						Use_Func();
					}
					UseButtonState = true;
				}
				else
				{
					UseButtonState = false;
				}
			}
			// Holding calls Exit_Func every frame, and each call adds deltaTime. Releasing resets
			// Exit to 0, so the hold must be one unbroken second.
			if (ExitPressE && !Player_Controller.DamageController.Dead && (VerstakOn || SleepOn || Generator_Hand_On || Code_Locker_State || Shitok_Richag_On || ToolRichag || CameraProjector_On || DoorLockerHackMode || Cascad_BookChoise_On))
			{
				if (!KeyManager.NewGamepadInput)
				{
					if (Input.GetButtonUp(KeyManager.Enter) || Input.GetKeyUp(KeyManager.EnterKey))
					{
						Exit = 0f;
					}
					if (Input.GetButton(KeyManager.Enter) || Input.GetKey(KeyManager.EnterKey))
					{
						Exit_Func();
					}
				}
				else
				{
					if ((!KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerUse.IsPressed()))
					{
						if (!UseButtonUpState)
						{
							Exit = 0f;
						}
						UseButtonUpState = true;
					}
					else
					{
						UseButtonUpState = false;
					}
					if (Input.GetKeyUp(KeyManager.EnterKey))
					{
						Exit = 0f;
					}
					if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()) || Input.GetKey(KeyManager.EnterKey))
					{
						Exit_Func();
					}
				}
			}
			// Left mouse, or the right trigger edge-detected at 0.5, presses the Shitok button or
			// toggles projector playback, unless the menu is open.
			if (Player_Controller.E_Button_Block.activeSelf)
			{
				if (Input.GetKeyDown(KeyManager.LeftMouse) && !Player_Controller.Menu_Script.Menu_On)
				{
					if (Shitok_Richag)
					{
						ShitokPushButton_Act();
					}
					if (CameraProjector && On_Fx.activeSelf)
					{
						VideoPlayer_Pause_Play();
					}
				}
				float attackTrigger = 0f;
				if (KeyManager.New_Input_Mode && controlsNew != null)
				{
					attackTrigger = controlsNew.PlayerActions.PlayerAttack.ReadValue<float>();
				}
				if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.RT, PlayerIndex.One) >= 0.5f) || (KeyManager.New_Input_Mode && attackTrigger >= 0.5f))
				{
					if (!Attack_Gamepad_State)
					{
						if (!Player_Controller.Menu_Script.Menu_On)
						{
							if (Shitok_Richag)
							{
								ShitokPushButton_Act();
							}
							if (CameraProjector && On_Fx.activeSelf)
							{
								VideoPlayer_Pause_Play();
							}
						}
						Attack_Gamepad_State = true;
					}
				}
				else
				{
					Attack_Gamepad_State = false;
				}
				// The press target 0.5 falls below 0.02 in about 0.16 s at 3 per second; the red
				// flash from 1 takes about 0.33 s.
				if (Shitok_Richag)
				{
					if (PushButtonCash >= 0.02f)
					{
						PushButtonCash -= Time.deltaTime * 3f;
					}
					if (PushRedCash >= 0.02f)
					{
						PushRedCash -= Time.deltaTime * 3f;
					}
				}
			}
		}
		// Runs outside the Control check so the press animation finishes during the 2 s
		// ShitokTimer after leaving.
		if (Shitok_Richag && (ShitokTimer >= 0.01f || Shitok_Richag_On))
		{
			if (ShitokTimer >= 0.01f)
			{
				ShitokTimer -= Time.deltaTime;
			}
			PushButton = Mathf.Lerp(PushButton, PushButtonCash, Time.deltaTime * 20f);
			RotateRichagPoseCash = RotateRichag.localPosition;
			RotateRichagPoseCash.y = PushButton * (0f - PushLevel);
			RotateRichag.localPosition = RotateRichagPoseCash;
		}
		// Power drain is checked every frame, whatever the Control state.
		Check_CondensatorPower_Rashod();
	}

	public bool Check_Simple_Free()
	{
		if (Player_Free)
		{
			return true;
		}
		if (Simple_Prop)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true when the inventory is closed or Simple_Prop is set; Use_Func goes on only on
	/// true.
	/// </summary>
	public bool Check_InventBusy()
	{
		if (!InventarController.InventarOn)
		{
			return true;
		}
		if (Simple_Prop)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true only when neither the menu nor PauseShoot is active.
	/// </summary>
	public bool Check_MenuPause()
	{
		if (Player_Controller.Menu_Script.Menu_On)
		{
			return false;
		}
		if (Player_Controller.Menu_Script.PauseShoot)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Entry for a use press. After the shared guards, each mode flag on this object is tested in
	/// turn.
	/// </summary>
	public void Use_Func()
	{
		InventarController = Player_Controller.InventarController;
		// Any of these stops the press: player busy, menu or pause, CanAction off, inventory
		// paused, dead, photo mode, or a failed free or inventory check.
		if (InventarController.PlayerBusy || !Check_MenuPause() || !InventarController.CanAction || InventarController.InventPause || Player_Controller.DamageController.Dead || Player_Controller.Photomode_Mode || !Check_Simple_Free() || !Check_InventBusy())
		{
			return;
		}
		// Stairs can be mounted only while the player is grounded.
		if (Stairs && !StairsOn && Player_Controller.controller.isGrounded)
		{
			StairsStart();
		}
		if (ToolRichag)
		{
			// With the tool equipped and no pause the meter starts; without the tool a one-time
			// comment plays.
			if (InventarController.ToolState && !ToolRichagPause)
			{
				ToolAction1();
				ToolRichag_Comment = false;
			}
			if (!InventarController.ToolState && ToolRichag_Comment)
			{
				ToolRichag_Comment_Func();
				ToolRichag_Comment = false;
			}
		}
		if (DoorLocker)
		{
			// Key item 6 is needed, and drone mode blocks the lock. The failure branch plays a
			// fail sound.
			if (!InventarController.DronState && InventarController.ItemsAll[6] && !EnterLocker_Done && !DoorLockerPause)
			{
				DoorLockerAct_1();
			}
			if (!InventarController.DronState && !InventarController.ItemsAll[6] && !EnterLocker_Done && !DoorLockerPause)
			{
				Player_Controller.Player_SoundController.FailSound_Play();
				// A failure comment plays only while the partner subtitle text is empty, so it
				// does not talk over another line.
				if (DoorHelper == 0 && Player_Controller.CutSceneController.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.text == "")
				{
					StartCoroutine(DoorLockerFail_Comment());
				}
				if (DoorHelper == 1 && Player_Controller.CutSceneController.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.text == "")
				{
					StartCoroutine(DoorLockerFail_Comment2());
				}
			}
		}
		if (CameraProjector && !Player_Controller.InventarController.CameraProjector)
		{
			CameraProjector_OnFunc();
			if (Binokl)
			{
				Binokl_OnFunc();
			}
		}
		if (Shitok_Richag && !Shitok_Richag_On)
		{
			if (!Shitok_Puzzle_NeedCondens)
			{
				Shitok_Richag_OnFunc();
			}
			// Needs item 7 and power of at least PREDEL_To_On. No item, or power at least 0.01
			// below that, plays the no-power line instead.
			if (Shitok_Puzzle_NeedCondens && Player_Controller.InventarController.ItemsAll[7] && Player_Controller.InventarController.CondensatorPower >= Player_Controller.InventarController.PREDEL_To_On)
			{
				Shitok_Richag_OnFunc();
			}
			if ((Shitok_Puzzle_NeedCondens && !Player_Controller.InventarController.ItemsAll[7]) || (Shitok_Puzzle_NeedCondens && Player_Controller.InventarController.CondensatorPower <= Player_Controller.InventarController.PREDEL_To_On - 0.01f))
			{
				Shitok_NoPower_Subtitle();
			}
		}
		if (Shitok_Simple)
		{
			StartCoroutine(Shitok_Simple_OnFunc());
		}
		if (Generator_Hand && !Generator_Hand_On && Do_Controller.Player_Controller.InventarController.ItemsAll[7])
		{
			StartCoroutine(Generator_Hand_OnFunc());
		}
		if (Boat_Main)
		{
			StartCoroutine(Boat_Main_On(true));
		}
		if (Boat_Exit)
		{
			StartCoroutine(Boat_Main_Off());
		}
		if (Boat_FirstStart)
		{
			StartCoroutine(Boat_FirstStart_Corut());
		}
		// Starter or benz part: without the quest item a one-time thought plays (Subtitles 1001
		// becomes -1). With it, the item is used up, the flag is set on ActionGO[0], and
		// CheckBoatEngine tests whether both parts are in.
		if (Boat_StarterSet)
		{
			if (!Do_Controller.Player_Controller.InventarController.Items_Quest[12] && Subtitles == 1001)
			{
				Player_Controller.CutSceneController.Dorveno_Mind(6, 1);
				Subtitles = -1;
			}
			if (Do_Controller.Player_Controller.InventarController.Items_Quest[12])
			{
				Do_Controller.Player_Controller.InventarController.Items_Quest[12] = false;
				ActionGO[0].GetComponent<ToolAction>().Boat_StarterDone = true;
				StartCoroutine(CheckBoatEngine());
				((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
				ActionGO[1].SetActive(true);
				ActionGO[2].GetComponent<Boat_Script>().SoundSetKarbur.Play();
			}
		}
		if (Boat_BenzSet)
		{
			if (!Do_Controller.Player_Controller.InventarController.Items_Quest[13] && Subtitles == 1001)
			{
				Player_Controller.CutSceneController.Dorveno_Mind(7, 1);
				Subtitles = -1;
			}
			if (Do_Controller.Player_Controller.InventarController.Items_Quest[13])
			{
				Do_Controller.Player_Controller.InventarController.Items_Quest[13] = false;
				ActionGO[0].GetComponent<ToolAction>().Boat_BenzDone = true;
				StartCoroutine(CheckBoatEngine());
				((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
				ActionGO[1].GetComponent<Boat_Script>().SoundSetBenz.Play();
			}
		}
		if (Train_Barrier)
		{
			Train_Barrier_Func();
		}
		if (Koster)
		{
			StartCoroutine(Koster_On_Func());
		}
		// Opens at once and switches its collider off 1 s later; the partner line for value 1001
		// plays once.
		if (Pechka_Door)
		{
			Anim[0].SetTrigger("Open");
			SoundDone.Play();
			StartCoroutine(Pechka_Door_ColliderOff());
			if (Subtitles == 1001)
			{
				StartCoroutine(Pechka_Door_TalkPartner());
				Subtitles = 0;
			}
		}
		if (Code_Locker && !Code_Locker_State)
		{
			StartCoroutine(Code_Locker_OnFunc());
		}
		if (Elevator_Locker)
		{
			StartCoroutine(Elevator_Locker_Act());
		}
		// Without quest item 3 a thought line plays. With it the item is used up, the tag becomes
		// Untagged and the crush sequence runs.
		if (Elevator_ZamokSimple)
		{
			if (!Do_Controller.Player_Controller.InventarController.Items_Quest[3] && Subtitles >= 1)
			{
				Player_Controller.CutSceneController.Dorveno_Mind_Uni(4, 1);
				Subtitles = 1;
			}
			if (Do_Controller.Player_Controller.InventarController.Items_Quest[3])
			{
				Do_Controller.Player_Controller.InventarController.Items_Quest[3] = false;
				base.gameObject.tag = "Untagged";
				StartCoroutine(Zamok_Simple_DoneCorut());
				SoundDone.Play();
			}
		}
		// The cable cannot start again while running (Cable_Rubilnik_Mode) or after a win
		// (On_State 1).
		if (Cable_Rubilnik && !Cable_Rubilnik_Mode && On_State != 1)
		{
			StartCoroutine(Cable_Rubilnik_OnFunc());
		}
		if (VerstakMode && !VerstakOn && VerstakCan)
		{
			VerstakOnFunc();
		}
		if (Sleep && !SleepOn)
		{
			SleepOnFunc();
		}
	}

	public void Exit_Shkala_OFF()
	{
		Exit = 0f;
		Player_Controller.ShkalaProgress = Exit * 30f;
		Player_Controller.ShkalaQTEProgress = Shkala * 30f;
	}

	/// <summary>
	/// Called each frame the use button is held. Exit grows only while the E-button hint is visible
	/// and no crafting panel is open. At 1 s (about 60 calls at 60 fps) every active mode's leave
	/// routine runs and Exit resets.
	/// </summary>
	public void Exit_Func()
	{
		if (Player_Controller.DamageController.Dead || Player_Controller.InventarController.InventarOn)
		{
			return;
		}
		if (Player_Controller.E_Button_Block.activeSelf && !Player_Controller.Verstak_Craft_GO.activeSelf && !Player_Controller.Verstak_Craft_Done[0].activeSelf)
		{
			Exit += Time.deltaTime;
		}
		if (Exit >= 1f)
		{
			// Only the KeyHacker lock is left by holding; the plain-key lock leaves by itself
			// after 2 s.
			if (EnterLocker_Done && Player_Controller.InventarController.KeyHacker)
			{
				DoorLockerAct_1_OFF();
				EnterLocker_Done = false;
			}
			if (ToolRichag)
			{
				StartCoroutine(ToolAction1_OFF(0));
			}
			if (CameraProjector && Player_Controller.InventarController.CameraProjector)
			{
				StartCoroutine(CameraProjector_OFF());
				if (Binokl)
				{
					Binokl_OffFunc();
				}
			}
			if (Shitok_Richag)
			{
				StartCoroutine(Shitok_Richag_OFF(1));
			}
			if (Generator_Hand_On)
			{
				StartCoroutine(Generator_Hand_Off());
			}
			if (Code_Locker_State)
			{
				StartCoroutine(Code_Locker_Off());
			}
			if (VerstakMode)
			{
				VerstakOff();
			}
			if (Sleep && SleepOn && !SleepMode)
			{
				SleepOff();
			}
			if (Cascad_BookChoise && Cascad_BookChoise_On)
			{
				Cascad_BookChoise_Off();
			}
			Exit = 0f;
		}
	}

	/// <summary>
	/// Each call turns Plenka_TR's local X by Time.deltaTime degrees, so it must be called every
	/// frame to animate.
	/// </summary>
	public void Projector_Plenka_Anim()
	{
		Plenka_TR_Cash = Plenka_TR.localEulerAngles;
		Plenka_TR_Cash.x += Time.deltaTime;
		Plenka_TR.localEulerAngles = Plenka_TR_Cash;
	}

	/// <summary>
	/// DoorHelper is -1 during the line so it cannot repeat. After 7 s it becomes 1, so the next
	/// failure plays the second comment.
	/// </summary>
	private IEnumerator DoorLockerFail_Comment()
	{
		DoorHelper = -1;
		yield return new WaitForSeconds(1f);
		if ((bool)Player_Controller.CutSceneController)
		{
			Player_Controller.CutSceneController.Partner_Sound_Play(2);
		}
		yield return new WaitForSeconds(6f);
		DoorHelper = 1;
	}

	/// <summary>
	/// DoorHelper stays -1 afterwards, so this comment plays once.
	/// </summary>
	private IEnumerator DoorLockerFail_Comment2()
	{
		DoorHelper = -1;
		yield return new WaitForSeconds(1f);
		if ((bool)Player_Controller.CutSceneController)
		{
			Player_Controller.CutSceneController.Partner_Sound_Play(3);
		}
	}

	private IEnumerator DoorLockerFail_Comment_2()
	{
		DoorHelper = -1;
		yield return wfs_2;
		if ((bool)Player_Controller.CutSceneController)
		{
			Player_Controller.CutSceneController.Partner_Sound_Play(6);
		}
	}

	/// <summary>
	/// Foot height is the player's Y minus half the CharacterController height minus 80% of
	/// skinWidth. Example: Y 1.0, height 1.8, skin 0.08 gives 1.0 - 0.9 - 0.064 = 0.036.
	/// </summary>
	public void Y_Correct()
	{
		PlayerPoseTarget.position = new Vector3(PlayerPoseTarget.position.x, ((Component)(object)Player_Controller).gameObject.transform.position.y - Player_Controller.controller.height / 2f - Player_Controller.controller.skinWidth * 0.8f, PlayerPoseTarget.position.z);
	}

	/// <summary>
	/// Takes over the player and reparents the hands to HandsTarget. FOV becomes 85% of the menu
	/// FOV but not below 50: menu 70 gives 59.5, menu 55 gives 50.
	/// </summary>
	public void CameraProjector_OnFunc()
	{
		Do_Controller.ConturGO_Off();
		Player_Controller.InventarController.InventarReset();
		Player_Controller.Player_SoundController.Take_Item_Base_On(0.7f, 0.5f);
		Universal_ON();
		StartCoroutine(CameraProjector_HandsAnim());
		Player_Controller.InventarController.CameraProjector = true;
		HandsParentPose = Player_Controller.HandsAnimatorTR.localPosition;
		HandsParentRot = Player_Controller.HandsAnimatorTR.localEulerAngles;
		HandsParent = Player_Controller.HandsAnimatorTR.parent;
		Player_Controller.HandsAnimatorTR.parent = HandsTarget;
		((Behaviour)Player_Controller.AnimatorCamera).enabled = false;
		CameraFOV_Cash = Player_Controller.FOV_Ref;
		Player_Controller.FOV_Ref = Player_Controller.Menu_Script.FOVFloat * 0.85f;
		if (Player_Controller.FOV_Ref <= 50f)
		{
			Player_Controller.FOV_Ref = 50f;
		}
	}

	private IEnumerator CameraProjector_EnergyComment()
	{
		yield return new WaitForSeconds(1f);
		Player_Controller.Player_SoundController.NoPowerSound();
		Player_Controller.CutSceneController.Dorveno_Mind_Uni(0, 0);
	}

	/// <summary>
	/// Branches on item 7. Without it the hands show the unpowered pose and a one-time no-energy
	/// line may play. With it they show the powered pose, the video starts after 1.8 s if power is
	/// enough, and the power indicator appears. The hint UI and CameraProjector_On follow 1.2 s
	/// after start.
	/// </summary>
	private IEnumerator CameraProjector_HandsAnim()
	{
		Player_Controller.CameraAnimator.SetBool("CameraProjector", true);
		yield return new WaitForSeconds(0.2f);
		if (!Player_Controller.InventarController.ItemsAll[7])
		{
			Player_Controller.HandsAnimator.SetBool("Camera_Projector", true);
			if (EnergyCommentCamera && string.IsNullOrWhiteSpace(Player_Controller.SubTextController.Dorveno_Mind_Text.text) && Player_Controller.NoEnergy_Message)
			{
				StartCoroutine(CameraProjector_EnergyComment());
				EnergyCommentCamera = false;
			}
		}
		if (Player_Controller.InventarController.ItemsAll[7])
		{
			Player_Controller.HandsAnimator.SetBool("Camera_Projector_On", true);
			if (Player_Controller.InventarController.CondensatorPower >= Player_Controller.InventarController.PREDEL_To_On)
			{
				StartCoroutine(On_Fx_Func());
			}
			StartCoroutine(Power_Indikator_ON());
		}
		yield return new WaitForSeconds(1f);
		Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		Player_Controller.E_Button_Block.SetActive(true);
		Player_Controller.RotBlock.SetActive(true);
		Player_Controller.Rot_Button_Set(1, 9, 0);
		CameraProjector_On = true;
		// Below PREDEL_To_On the routine stops here, so VideoScore and achievements need a powered
		// view.
		if (Player_Controller.InventarController.CondensatorPower < Player_Controller.InventarController.PREDEL_To_On)
		{
			yield break;
		}
		if (On_State != 1000)
		{
			On_State = 1000;
			Do_Controller.Player_Controller.CutSceneController.VideoScore();
		}
		On_State = 1000;
		if (Ach_Activation == 1)
		{
			Ach_Activation = -1;
			yield return new WaitForSeconds(1f);
			Player_Controller.CutSceneController.Ach_Activation(1, 0f);
		}
		if (Ach_Activation == 2)
		{
			Ach_Activation = -1;
			yield return new WaitForSeconds(1f);
			Player_Controller.CutSceneController.Ach_Activation(13, 0f);
		}
		if (Ach_Activation == 3)
		{
			Ach_Activation = -1;
			yield return new WaitForSeconds(1f);
			Player_Controller.CutSceneController.Ach_Activation(34, 0f);
		}
	}

	private IEnumerator On_Fx_Func()
	{
		yield return new WaitForSeconds(1.8f);
		On_Fx_Fast();
	}

	private IEnumerator Power_Indikator_ON()
	{
		yield return new WaitForSeconds(1.8f);
		Player_Controller.InventarController.Condens_Power_Indikator_ON(0);
	}

	/// <summary>
	/// Toggles the effect object and starts or stops the video and sounds to match.
	/// </summary>
	public void On_Fx_Fast_Bool()
	{
		On_Fx.SetActive(!On_Fx.activeSelf);
		if (On_Fx.activeSelf)
		{
			On_Fx_Fast();
		}
		if (!On_Fx.activeSelf)
		{
			OFF_Fx_Fast();
		}
	}

	/// <summary>
	/// Restarts the video from frame 0 and starts the loop sound 0.3 s later if the effect is still
	/// on.
	/// </summary>
	public void On_Fx_Fast()
	{
		On_Fx.SetActive(true);
		VideoProjector.frame = 0L;
		VideoProjector.Play();
		VideoProjector_Play_Bool = true;
		SoundOfTechnic.SoundOnOff.Play();
		StartCoroutine(Projector_Sound_Play_Loop());
	}

	private IEnumerator Projector_Sound_Play_Loop()
	{
		yield return new WaitForSeconds(0.3f);
		if (On_Fx.activeSelf)
		{
			SoundOfTechnic.Sound_Play_Loop.Play();
		}
	}

	public void VideoPlayer_Pause_Play()
	{
		if (On_Fx.activeSelf)
		{
			VideoProjector_Play_Bool = !VideoProjector_Play_Bool;
			if (VideoProjector_Play_Bool)
			{
				VideoPlayer_Play();
			}
			if (!VideoProjector_Play_Bool)
			{
				VideoPlayer_Pause();
			}
		}
	}

	/// <summary>
	/// Pause and play click with the same Sound[0] at different pitch, 0.9 for pause and 0.7 for
	/// play.
	/// </summary>
	public void VideoPlayer_Pause()
	{
		VideoProjector.Pause();
		Sound[0].pitch = 0.9f;
		Sound[0].Play();
	}

	public void VideoPlayer_Play()
	{
		VideoProjector.Play();
		Sound[0].pitch = 0.7f;
		Sound[0].Play();
	}

	public void CameraProjector_Peremotka(float speed)
	{
		VideoProjector.playbackSpeed = 1f + speed;
	}

	/// <summary>
	/// Each call counts PeremotkaTimer down by the frame time and moves 40 frames forward when it
	/// runs out. PeremotkaTimer is shared with the reverse direction.
	/// </summary>
	public void CameraProjector_Peremotka_Plus()
	{
		PeremotkaTimer -= Time.deltaTime;
		if (PeremotkaTimer <= 0f)
		{
			VideoProjector.frame += 40L;
			PeremotkaTimer = 0.2f;
		}
	}

	public void CameraProjector_Peremotka_Reverse()
	{
		PeremotkaTimer -= Time.deltaTime;
		if (PeremotkaTimer <= 0f)
		{
			VideoProjector.frame -= 40L;
			PeremotkaTimer = 0.2f;
		}
	}

	public void OFF_Fx_Fast()
	{
		On_Fx.SetActive(false);
		VideoProjector.Stop();
		VideoProjector_Play_Bool = false;
		SoundOfTechnic.SoundOnOff.Play();
		SoundOfTechnic.Sound_Play_Loop.Stop();
	}

	/// <summary>
	/// Leaves the projector. Player busy and the object outline return after 1 s, and FOV goes back
	/// to CameraFOV_Cash.
	/// </summary>
	private IEnumerator CameraProjector_OFF()
	{
		Player_Controller.Player_SoundController.Take_Item_Base_Off(0.6f, 0.5f);
		if (Player_Controller.HandsAnimator.GetBool("Camera_Projector_On") && CameraProjector_NeedCondens)
		{
			OFF_Fx_Fast();
			Player_Controller.InventarController.Condens_Power_Indikator_OFF();
			Player_Controller.Player_SoundController.Shteker_Sound_Off(0.1f);
		}
		Player_Controller.HandsAnimator.SetBool("Camera_Projector_On", false);
		Player_Controller.CameraAnimator.SetBool("CameraProjector", false);
		Player_Controller.HandsAnimator.SetBool("Camera_Projector", false);
		Player_Controller.InventarController.CameraProjector = false;
		Universal_OFF();
		Player_Controller.HandsAnimatorTR.parent = HandsParent;
		StartCoroutine(HandsPoseReset());
		Player_Controller.FOV_Ref = CameraFOV_Cash;
		Control = false;
		Player_Controller.E_Button_Block.SetActive(false);
		Player_Controller.ShkalaQTE_Block.SetActive(false);
		Player_Controller.RotBlock.SetActive(false);
		CameraProjector_On = false;
		yield return new WaitForSeconds(1f);
		Player_Controller.InventarController.PlayerBusy = false;
		Do_Controller.ConturGO_On();
	}

	/// <summary>
	/// Saves FOV and sets CameraFOV, records and disables AnimatorCamera, and switches the DOF
	/// animator off.
	/// </summary>
	public void Binokl_OnFunc()
	{
		CameraFOV_Cash = Player_Controller.FOV_Ref;
		Player_Controller.FOV_Ref = CameraFOV;
		AnimatorCamera_Cash = ((Behaviour)Player_Controller.AnimatorCamera).enabled;
		((Behaviour)Player_Controller.AnimatorCamera).enabled = false;
		Player_Controller.InventarController.DOF_Animator_Off();
	}

	public void Binokl_OffFunc()
	{
		Player_Controller.FOV_Ref = Player_Controller.FOV_FromMenu;
	}

	private IEnumerator AnimatorCameraOn()
	{
		yield return wfs_2;
		((Behaviour)Player_Controller.AnimatorCamera).enabled = true;
	}

	/// <summary>
	/// At 0.3 s the hands take the Shitok_Richag pose and, if powered, Anim[0] appears. At 1.3 s
	/// the meter and hints reset and show; the left-mouse icon shows only for GamepadID 0.
	/// </summary>
	private IEnumerator Shitok_Richag_Corut()
	{
		yield return new WaitForSeconds(0.3f);
		Player_Controller.Player_SoundController.Take_Item_Base_On(0.9f, 0.5f);
		if (Player_Controller.Player_ID == 0)
		{
			Player_Controller.HandsAnimator.SetBool("Shitok_Richag", true);
			if (Shitok_Puzzle_NeedCondens && Player_Controller.InventarController.ItemsAll[7] && Player_Controller.InventarController.CondensatorPower >= Player_Controller.InventarController.PREDEL_To_On)
			{
				((Component)(object)Anim[0]).gameObject.SetActive(true);
				Anim[0].SetFloat("Shitok_Condensator_Speed", 1.1f);
				Anim[0].SetBool("Shitok_Condensator", true);
			}
		}
		if (Player_Controller.Player_ID == 1)
		{
			Player_Controller.HandsKillerAnimator.SetBool("Shitok_Richag", true);
		}
		yield return new WaitForSeconds(1f);
		ShkalaQTE_Reset();
		Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		Player_Controller.ShkalaQTE_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[4];
		Player_Controller.ActFire_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[3];
		Player_Controller.MouseButton_Left.SetActive(false);
		if (KeyManager.GamepadID == 0)
		{
			Player_Controller.MouseButton_Left.SetActive(true);
		}
		Player_Controller.MouseRot_LR.SetActive(true);
		Player_Controller.ActFireBlock.SetActive(true);
		Player_Controller.E_Button_Block.SetActive(true);
		Player_Controller.ShkalaQTE_Block.SetActive(true);
		if (Shitok_Puzzle_NeedCondens)
		{
			Player_Controller.InventarController.Condens_Power_Indikator_ON(0);
		}
	}

	/// <summary>
	/// Skipped while the plug sound is playing so the no-power sound does not stack.
	/// </summary>
	public void Shitok_NoPower_Subtitle()
	{
		if (!Player_Controller.Player_SoundController.Shteker_Sound.isPlaying)
		{
			Player_Controller.Player_SoundController.NoPowerSound();
			if ((bool)Player_Controller.CutSceneController)
			{
				Player_Controller.CutSceneController.Dorveno_Mind_Uni(0, 1);
			}
		}
	}

	/// <summary>
	/// Opens ShitokDoorAnim's door if assigned, takes over the player and reparents the correct
	/// hands (normal or killer, by Player_ID) to HandsTarget.
	/// </summary>
	public void Shitok_Richag_OnFunc()
	{
		if ((bool)ShitokDoorAnim)
		{
			ShitokDoorAnim.SetBool("Open", true);
			((Component)(object)ShitokDoorAnim).gameObject.GetComponent<Door_For_Lut>().OpenHard();
		}
		Shitok_Richag_On = true;
		Player_Controller.Shitok_Richag_On = true;
		Do_Controller.ConturGO_Off();
		Player_Controller.InventarController.InventarReset();
		Universal_ON();
		Player_Controller.InventarController.HandsShitok = true;
		StartCoroutine(Shitok_Richag_Corut());
		Player_Controller.CameraAnimator.SetTrigger("Camera_Shitok_Anim");
		if (Player_Controller.Player_ID == 0)
		{
			HandsParentPose = Player_Controller.HandsAnimatorTR.localPosition;
			HandsParentRot = Player_Controller.HandsAnimatorTR.localEulerAngles;
			HandsParent = Player_Controller.HandsAnimatorTR.parent;
			Player_Controller.HandsAnimatorTR.parent = HandsTarget;
		}
		if (Player_Controller.Player_ID == 1)
		{
			HandsParentPose = Player_Controller.HandsKillerAnimatorTR.localPosition;
			HandsParentRot = Player_Controller.HandsKillerAnimatorTR.localEulerAngles;
			HandsParent = Player_Controller.HandsKillerAnimatorTR.parent;
			Player_Controller.HandsKillerAnimatorTR.parent = HandsTarget;
		}
	}

	/// <summary>
	/// CameraLookForward 1 turns the camera forward; it is used by the hold-exit and the power
	/// cut-off. Shitok_Dron_Cut and Shitok_Cascade_Act pass 0. Busy and outline return after 1 s in
	/// total.
	/// </summary>
	private IEnumerator Shitok_Richag_OFF(int CameraLookForward)
	{
		Player_Controller.HandsAnimator.SetBool("Shitok_Richag", false);
		Player_Controller.HandsKillerAnimator.SetBool("Shitok_Richag", false);
		Sound[0].Stop();
		Player_Controller.InventarController.HandsShitok = false;
		Universal_OFF();
		if (CameraLookForward == 1)
		{
			Player_Controller.MouseLook.CameraLookForwardCorut();
		}
		if (Player_Controller.Player_ID == 0)
		{
			Player_Controller.HandsAnimatorTR.parent = HandsParent;
			if (Shitok_Puzzle_NeedCondens && Player_Controller.InventarController.ItemsAll[7])
			{
				Anim[0].SetBool("Shitok_Condensator", false);
				// Once solved (On_State 1) the puzzle no longer needs power on later visits.
				if (On_State == 1)
				{
					Shitok_Puzzle_NeedCondens = false;
				}
			}
		}
		if (Player_Controller.Player_ID == 1)
		{
			Player_Controller.HandsKillerAnimatorTR.parent = HandsParent;
		}
		StartCoroutine(HandsPoseReset());
		Control = false;
		Player_Controller.HandRotateTimer = 1f;
		Shitok_Richag_On = false;
		Player_Controller.Shitok_Richag_On = false;
		// Keeps the press animation running for 2 s after leaving, through the block at the end of
		// Update.
		ShitokTimer = 2f;
		Player_Controller.E_Button_Block.SetActive(false);
		Player_Controller.ShkalaQTE_Block.SetActive(false);
		Player_Controller.ActFireBlock.SetActive(false);
		Player_Controller.InventarController.Condens_Power_Indikator_OFF();
		Player_Controller.Player_SoundController.Take_Item_Base_Off(0.8f, 0.5f);
		yield return new WaitForSeconds(0.3f);
		((Component)(object)Anim[0]).gameObject.SetActive(false);
		Sound[0].Stop();
		yield return new WaitForSeconds(0.7f);
		Player_Controller.InventarController.PlayerBusy = false;
		Do_Controller.ConturGO_On();
	}

	/// <summary>
	/// Scripted sequence after the third stage: UI off, then hands released at 1 s. Anim[1] is
	/// triggered at 2 s. The camera moves to Anim[1] and the pose to Anim[2] at half lerp speed at
	/// 2.4 s. Subtitles follow at 3.4 s, the mode is left at about 8.4 s, and the door is unlocked.
	/// </summary>
	private IEnumerator Shitok_Dron_Cut()
	{
		Player_Controller.E_Button_Block.SetActive(false);
		Player_Controller.ShkalaQTE_Block.SetActive(false);
		Player_Controller.ActFireBlock.SetActive(false);
		Player_Controller.InventarController.Condens_Power_Indikator_OFF();
		yield return wfs_1;
		Player_Controller.HandsAnimatorTR.parent = HandsParent;
		Shitok_Richag_On = false;
		Sound[0].Stop();
		Player_Controller.Shitok_Richag_On = false;
		StartCoroutine(HandsPoseReset());
		Shitok_Richag = false;
		Player_Controller.HandsAnimator.SetBool("Shitok_Richag", false);
		Player_Controller.CameraAnimator.SetTrigger("Camera_Shitok_Anim");
		Anim[0].SetBool("Shitok_Condensator", false);
		if (On_State == 1)
		{
			Shitok_Puzzle_NeedCondens = false;
		}
		((Component)(object)Player_Controller.CutSceneController.Music[1]).gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		yield return new WaitForSeconds(1f);
		Player_Controller.CutSceneController.CutSceneElements[3].SetActive(true);
		Anim[1].SetTrigger("Dron_Meeting");
		((Component)(object)Anim[0]).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.4f);
		Player_Controller.CameraLerpSpeed *= 0.5f;
		Player_Controller.PoseLerpSpeed *= 0.5f;
		Player_Controller.CameraTarget = ((Component)(object)Anim[1]).gameObject.GetComponent<Transform>();
		Player_Controller.PlayerPoseTarget = ((Component)(object)Anim[2]).gameObject.GetComponent<Transform>();
		yield return wfs_05;
		Player_Controller.CutSceneController.Music[4].Play();
		yield return wfs_05;
		Player_Controller.CutSceneController.Subtitles_Uni(0, 0);
		yield return new WaitForSeconds(4f);
		Player_Controller.CameraAnimator.SetTrigger("Camera_Shitok_Anim");
		yield return new WaitForSeconds(1f);
		StartCoroutine(Shitok_Richag_OFF(0));
		if ((bool)Door)
		{
			Door.CloseID = 0;
		}
		if ((bool)DoorLamp)
		{
			DoorLamp.SetActive(true);
		}
		StartCoroutine(AfterDron_Subtitles());
		yield return wfs_3;
	}

	private IEnumerator Shitok_Garage_Act()
	{
		yield return new WaitForSeconds(0.4f);
		((Component)(object)Anim[1]).gameObject.SetActive(true);
	}

	/// <summary>
	/// ID 1 is the live solve and also leaves the mode. ToolDone passes 0 on load so only the
	/// power-on and music run.
	/// </summary>
	private IEnumerator Shitok_Cascade_Act(int ID)
	{
		yield return wfs_1;
		Player_Controller.CutSceneController.Cascade_Power_On();
		if (ID == 1)
		{
			StartCoroutine(Shitok_Richag_OFF(0));
		}
		Player_Controller.CutSceneController.Music[2].Play();
	}

	private IEnumerator Shitok_CameraDetectorOff(int ID)
	{
		((Component)(object)Anim[1]).gameObject.GetComponent<CameraDetector>().OffCamera();
		yield return wfs_1;
	}

	/// <summary>
	/// Timed follow-up lines at 2, 5 and 11 s after the drone cut. Task 38 is closed and 39 opened
	/// at 13 s, and a final partner line plays at 15 s.
	/// </summary>
	private IEnumerator AfterDron_Subtitles()
	{
		yield return wfs_2;
		Player_Controller.CutSceneController.Partner_Sound_Play(7);
		yield return wfs_3;
		Player_Controller.CutSceneController.DorvenoText(4);
		yield return new WaitForSeconds(6f);
		Player_Controller.CutSceneController.DorvenoText(5);
		yield return new WaitForSeconds(2f);
		Player_Controller.InventarController.Tasks_Main_State[38] = 0;
		Player_Controller.InventarController.Tasks_Main_State[39] = 1;
		yield return new WaitForSeconds(2f);
		Player_Controller.CutSceneController.Partner_Sound_Play(8);
	}

	/// <summary>
	/// Shared take-over used by most modes. When the player is dead everything except the Exit
	/// reset is skipped.
	/// </summary>
	public void Universal_ON()
	{
		if (!Player_Controller.DamageController.Dead)
		{
			Player_Controller.SitState = false;
			Player_Controller.InventarController.PlayerBusy = true;
			((Collider)Player_Controller.controller).enabled = false;
			Player_Controller.PoseLerpSpeed = PoseLerpSpeed;
			Player_Controller.CameraLerpSpeed = CameraLerpSpeed;
			if (Y_Correct_Mode)
			{
				Y_Correct();
			}
			Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
			Player_Controller.CameraTarget = CameraTarget;
			Player_Controller.CameraControl = false;
			Player_Controller.PlayerPoseControl = false;
			Player_Controller.InventarDorvenoOff();
		}
		Exit = 0f;
	}

	/// <summary>
	/// Shared release. It does not clear PlayerBusy; callers do that, often after a delay.
	/// </summary>
	public void Universal_OFF()
	{
		if (!Player_Controller.DamageController.Dead)
		{
			((Collider)Player_Controller.controller).enabled = true;
			Player_Controller.CameraControl = true;
			Player_Controller.CameraLerpSpeed = 1f;
			Player_Controller.PoseLerpSpeed = 1f;
			Player_Controller.PlayerPoseControl = true;
		}
		Exit = 0f;
	}

	/// <summary>
	/// Tests the current angle against the stage's reference within ±10. Example: Shitok_Ref[0] 45
	/// and angle 52 passes stage 0 and turns off _Lamp_1. The blocks run in order 2, 1, 0 so a
	/// success does not fall into the next stage's test in the same press.
	/// </summary>
	public void ShitokPushButton_Act()
	{
		Sound[1].Play();
		PushButtonCash = 0.5f;
		ShitokTimer = 2f;
		float tolerance = 10f;
		if (ShitokPuzzle_ID == 2)
		{
			if (RichagFloat <= Shitok_Ref[2] + tolerance && RichagFloat >= Shitok_Ref[2] - tolerance)
			{
				ShitokLamp[2] = 0f;
				ShitokPuzzle_ID = 3;
				ShitokLampMat.SetFloat("_Lamp_3", 0f);
				Shitok_LampNoise_Sound();
				PushRedCash = 1f;
				// Stage 3 solved: On_State 1 lets LoadState replay the solved state, and each
				// scene flag starts its own result.
				On_State = 1;
				if (Shitok_DroneScene)
				{
					StartCoroutine(Shitok_Dron_Cut());
				}
				if (Shitok_Garage)
				{
					StartCoroutine(Shitok_Garage_Act());
				}
				if (Shitok_Cascade)
				{
					StartCoroutine(Shitok_Cascade_Act(1));
				}
				if (Shitok_CameraDetector)
				{
					StartCoroutine(Shitok_CameraDetectorOff(1));
				}
				if (ShitokPuzzle_Var == 1)
				{
					SoundDone.Play();
				}
				if (ShitokPuzzle_Var == 0)
				{
					SoundDone2.Play();
				}
			}
			else
			{
				ShitokFail();
			}
		}
		if (ShitokPuzzle_ID == 1)
		{
			if (RichagFloat <= Shitok_Ref[1] + tolerance && RichagFloat >= Shitok_Ref[1] - tolerance)
			{
				ShitokLamp[1] = 0f;
				ShitokPuzzle_ID = 2;
				ShitokLampMat.SetFloat("_Lamp_2", 0f);
				Shitok_LampNoise_Sound();
			}
			else
			{
				ShitokFail();
			}
		}
		if (ShitokPuzzle_ID == 0)
		{
			if (RichagFloat <= Shitok_Ref[0] + tolerance && RichagFloat >= Shitok_Ref[0] - tolerance)
			{
				ShitokLamp[0] = 0f;
				ShitokPuzzle_ID = 1;
				ShitokLampMat.SetFloat("_Lamp_1", 0f);
				Shitok_LampNoise_Sound();
			}
			else
			{
				ShitokFail();
			}
		}
	}

	/// <summary>
	/// A miss relights all three lamps and returns to stage 0.
	/// </summary>
	public void ShitokFail()
	{
		ShitokLampMat.SetFloat("_Lamp_1", 1f);
		ShitokLampMat.SetFloat("_Lamp_2", 1f);
		ShitokLampMat.SetFloat("_Lamp_3", 1f);
		Sound[3].Play();
		ShitokPuzzle_ID = 0;
	}

	public void Shitok_LampNoise_Sound()
	{
		Sound[2].Play();
	}

	/// <summary>
	/// Lamp value = |reference - angle| / 100 * 3, clamped to 0.2..1. 10 degrees off gives 0.3, 20
	/// off gives 0.6, and about 33 or more gives 1, so the lamp dims as the angle nears its target.
	/// </summary>
	public void Puzzle_Shitok_Score()
	{
		if (ShitokPuzzle_ID <= 2)
		{
			ShitokLamp[ShitokPuzzle_ID] = Mathf.Abs(Shitok_Ref[ShitokPuzzle_ID] - RichagFloat) / 100f;
			ShitokLamp[ShitokPuzzle_ID] *= 3f;
			if (ShitokLamp[ShitokPuzzle_ID] >= 1f)
			{
				ShitokLamp[ShitokPuzzle_ID] = 1f;
			}
			if (ShitokLamp[ShitokPuzzle_ID] <= 0.2f)
			{
				ShitokLamp[ShitokPuzzle_ID] = 0.2f;
			}
			if (ShitokPuzzle_ID == 0)
			{
				ShitokLampMat.SetFloat("_Lamp_1", ShitokLamp[ShitokPuzzle_ID]);
			}
			if (ShitokPuzzle_ID == 1)
			{
				ShitokLampMat.SetFloat("_Lamp_2", ShitokLamp[ShitokPuzzle_ID]);
			}
			if (ShitokPuzzle_ID == 2)
			{
				ShitokLampMat.SetFloat("_Lamp_3", ShitokLamp[ShitokPuzzle_ID]);
			}
		}
		// All lamps dim by the press amount, and _Red_All carries the success flash.
		ShitokLampMat.SetFloat("_Lamp_All", 1f - PushButtonCash);
		ShitokLampMat.SetFloat("_Red_All", PushRedCash);
	}

	/// <summary>
	/// Load replay for ID 2 only: the collider is off, the object is in the raised state and the
	/// door is unlocked.
	/// </summary>
	public void Shitok_Simple_LoadState()
	{
		if (Shitok_Simple_ID == 2)
		{
			((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
			Control = false;
			Anim[0].SetBool("Richag_Up", true);
			Door.CloseID = 0;
			if ((bool)ColliderOff)
			{
				ColliderOff.tag = "Untagged";
			}
		}
	}

	/// <summary>
	/// One-press behaviours by Shitok_Simple_ID. ID 1 switches objects now and again after
	/// Shitok_Simple_Timer. ID 2 unlocks the door and records On_State 2. ID 3 can be repeated
	/// after a 1.3 s cooldown. ID 4 starts the train alarm. IDs 5 and 6 open Anim[1].
	/// </summary>
	private IEnumerator Shitok_Simple_OnFunc()
	{
		if (Shitok_Simple_ID == 1)
		{
			ActionGO[1].SetActive(false);
			Anim[0].SetBool("Richag_Up", true);
			SoundDone.Play();
			UniversalOff();
			ActionGO[0].SetActive(true);
		}
		if (Shitok_Simple_ID == 2)
		{
			SoundDone.Play();
			UniversalOff();
			Anim[0].SetBool("Richag_Up", true);
			Door.CloseID = 0;
			On_State = 2;
			if ((bool)ColliderOff)
			{
				ColliderOff.tag = "Untagged";
			}
		}
		if (Shitok_Simple_ID == 3 && !ToolRichagPause)
		{
			ToolRichagPause = true;
			Anim[0].SetTrigger("Rubilnik_Holost");
			Sound[0].Play();
			yield return new WaitForSeconds(1.3f);
			ToolRichagPause = false;
		}
		if (Shitok_Simple_ID == 4)
		{
			((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
			Anim[0].SetTrigger("Rubilnik_Done");
			Sound[0].Play();
			Player_Controller.CutSceneController.Train_Alartm_Scene();
			yield return new WaitForSeconds(1.3f);
		}
		if (Shitok_Simple_ID == 5)
		{
			SoundDone.Play();
			UniversalOff();
			Anim[0].SetBool("Richag_Up", true);
			Sound[0].Play();
			Anim[1].SetTrigger("Open");
		}
		if (Shitok_Simple_ID == 6)
		{
			SoundDone.Play();
			Anim[0].SetBool("Richag_Up", true);
			((Behaviour)((Component)(object)Anim[1]).gameObject.GetComponent<Animator>()).enabled = true;
			((Component)(object)Anim[1]).gameObject.GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(Shitok_Simple_Timer);
		if (Shitok_Simple_ID == 1)
		{
			((Component)(object)Anim[2]).gameObject.SetActive(true);
			((Component)(object)Anim[1]).gameObject.SetActive(true);
			((Component)(object)Anim[3]).gameObject.SetActive(false);
			((Component)(object)Anim[4]).gameObject.SetActive(true);
			SoundDone2.Play();
		}
		yield return new WaitForSeconds(1f);
		if (Subtitles == 15 && !Player_Controller.CutSceneController.Elements_Act[44].activeSelf)
		{
			Subtitles = -1;
		}
		if (Subtitles >= 1)
		{
			Player_Controller.CutSceneController.Partner_Sound_Play(Subtitles);
		}
	}

	/// <summary>
	/// Takes over the player and shows the Generator_Hand parts. After 1.5 s the power readout
	/// (rounded to one decimal) and hints appear, and a one-time partner line plays.
	/// </summary>
	private IEnumerator Generator_Hand_OnFunc()
	{
		Player_Controller.CameraAnimator.SetTrigger("GeneratorHand_Start");
		Generator_Hand_On = true;
		Generator_Hand_ActState = false;
		Player_Controller.InventarController.PlayerBusy = true;
		Do_Controller.ConturGO_Off();
		Player_Controller.InventarController.InventarReset();
		Universal_ON();
		yield return wfs_05;
		Player_Controller.Player_SoundController.Take_Item_Base_On(0.9f, 0.5f);
		((Component)(object)Anim[0]).gameObject.SetActive(true);
		Anim[1].SetBool("GeneratorHand", true);
		((Component)(object)Anim[2]).gameObject.SetActive(true);
		Anim[2].SetBool("Shitok_Condensator", true);
		yield return new WaitForSeconds(1f);
		ActionGO[0].SetActive(true);
		ActionGO[1].GetComponent<TextMesh>().text = string.Concat((float)global::System.Math.Round(Player_Controller.InventarController.CondensatorPower, 1));
		Player_Controller.InventarController.Condens_Power_Indikator_ON(0);
		Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		Player_Controller.ShkalaQTE_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[3];
		Player_Controller.E_Button_Block.SetActive(true);
		Player_Controller.ShkalaQTE_Block.SetActive(true);
		if (Subtitles != -1 && (bool)Player_Controller.CutSceneController)
		{
			Player_Controller.CutSceneController.Partner_Timer_Text(Subtitles, 1);
			Subtitles = -1;
		}
	}

	/// <summary>
	/// One stroke: triggers animations, plays SoundDone at a random pitch between 0.75 and 0.83,
	/// and after 1 s charges the condensator and refreshes the readout.
	/// </summary>
	private IEnumerator Generator_Hand_ActAnim()
	{
		if (!Generator_Hand_ActState)
		{
			Generator_Hand_ActState = true;
			Player_Controller.CameraAnimator.SetTrigger("GeneratorHand_Act");
			Anim[1].SetTrigger("GeneratorHand_Act");
			SoundDone.pitch = UnityEngine.Random.Range(0.75f, 0.83f);
			SoundDone.Play();
			Anim[3].SetTrigger("GlowPowerUp");
			yield return wfs_1;
			Player_Controller.InventarController.Condens_Power_Zaryadka();
			ActionGO[1].GetComponent<TextMesh>().text = string.Concat((float)global::System.Math.Round(Player_Controller.InventarController.CondensatorPower, 1));
			Generator_Hand_ActState = false;
		}
	}

	private IEnumerator Generator_Hand_Off()
	{
		Player_Controller.Player_SoundController.Take_Item_Base_Off(0.9f, 0.5f);
		Player_Controller.CameraAnimator.SetTrigger("GeneratorHand_Start");
		Generator_Hand_On = false;
		Player_Controller.E_Button_Block.SetActive(false);
		Player_Controller.InventarController.Condens_Power_Indikator_OFF();
		Player_Controller.ShkalaQTE_Block.SetActive(false);
		Anim[1].SetBool("GeneratorHand", false);
		Anim[2].SetBool("Shitok_Condensator", false);
		ActionGO[0].SetActive(false);
		yield return wfs_1;
		((Component)(object)Anim[0]).gameObject.SetActive(false);
		((Component)(object)Anim[2]).gameObject.SetActive(false);
		((Component)(object)Do_Controller.MeshContur[0]).gameObject.SetActive(true);
		Universal_OFF();
		Player_Controller.InventarController.PlayerBusy = false;
	}

	/// <summary>
	/// Code_Locker_ID 1 starts the password timer once. The puzzle objects appear 1 s after the
	/// player is taken over, and the puzzle gets this KeyManager.
	/// </summary>
	private IEnumerator Code_Locker_OnFunc()
	{
		if (Code_Locker_ID == 1 && !Player_Controller.CutSceneController.CodeDone)
		{
			Player_Controller.CutSceneController.FinalCity_Password();
			Player_Controller.CutSceneController.TimerToCode = 100f;
			Player_Controller.CutSceneController.TimerToCodeStart = true;
			Code_Locker_ID = 0;
		}
		Code_Locker_State = true;
		Player_Controller.InventarController.PlayerBusy = true;
		Do_Controller.ConturGO_Off();
		Player_Controller.InventarController.InventarReset();
		Universal_ON();
		yield return wfs_05;
		Player_Controller.Player_SoundController.Take_Item_Base_On(0.9f, 0.5f);
		yield return wfs_05;
		ActionGO[0].SetActive(true);
		ActionGO[1].SetActive(true);
		ActionGO[1].GetComponent<Code_Puzzle>().KeyManager = KeyManager;
		Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[2];
		Player_Controller.E_Button_Block.SetActive(true);
	}

	public void Code_Locker_Off_Fast()
	{
		StartCoroutine(Code_Locker_Off());
	}

	/// <summary>
	/// WaitForSeconds(0) still pushes the rest to a later frame, after the hint is already hidden.
	/// </summary>
	private IEnumerator Code_Locker_Off()
	{
		Player_Controller.Player_SoundController.Take_Item_Base_Off(0.9f, 0.5f);
		Code_Locker_State = false;
		Player_Controller.E_Button_Block.SetActive(false);
		yield return new WaitForSeconds(0f);
		((Component)(object)Do_Controller.MeshContur[0]).gameObject.SetActive(true);
		ActionGO[0].SetActive(false);
		ActionGO[1].SetActive(false);
		ActionGO[1].GetComponent<Code_Puzzle>().Default();
		Universal_OFF();
		Player_Controller.InventarController.PlayerBusy = false;
	}

	/// <summary>
	/// Unlocks the door and retires the collider. Code_Locker_ID2 1 also marks the code as done,
	/// starts Anim[0] with its sound and sets the Biper target.
	/// </summary>
	public void Code_Locker_Win()
	{
		if ((bool)Door)
		{
			Door.CloseID = 0;
		}
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		if (Code_Locker_ID2 == 1)
		{
			Player_Controller.CutSceneController.CodeDone = true;
			((Behaviour)Anim[0]).enabled = true;
			((Component)(object)Anim[0]).gameObject.GetComponent<AudioSource>().Play();
			Player_Controller.InventarController.BiperTarget = Player_Controller.CutSceneController.TargetForQuest[1];
		}
	}

	public void Boat_VaveAnim()
	{
		ActionGO[0].GetComponent<Boat_Script>().Boat_VaveAnim();
	}

	/// <summary>
	/// Boarding without the push, animations and sounds, used for a quick restore.
	/// </summary>
	public void Boat_Main_On_Fast()
	{
		StartCoroutine(Boat_Main_On(false));
	}

	/// <summary>
	/// A live boarding (_SoundPlay true) pushes the boat away from the player and plays the
	/// boarding animations and sounds. Control passes to Boat_Script after 2 s live or 1.5 s quick;
	/// Control_Add stays false until then.
	/// </summary>
	private IEnumerator Boat_Main_On(bool _SoundPlay)
	{
		ActionGO[0].GetComponent<Boat_Script>().Control_Add = false;
		if (_SoundPlay)
		{
			_direction = (ActionGO[0].transform.position - ((Component)(object)Player_Controller).gameObject.transform.position).normalized;
			_direction.y = 0f;
			ActionGO[0].GetComponent<Boat_Script>().Prichal_Otskok_Set(_direction);
		}
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		if (_SoundPlay)
		{
			Player_Controller.HandsGlobalAnim.SetTrigger("Hands_BoatSit");
			Player_Controller.CameraAnimator.SetTrigger("Enter_Boat");
		}
		Player_Controller.FixedDeltaTime_InBoat();
		Boat_Main_Pause = true;
		Boat_Main_State = true;
		if (Player_Controller.InventarController.DronState)
		{
			Player_Controller.InventarController.InventarReset();
		}
		Player_Controller.CameraLerpSpeed = 0.7f;
		Player_Controller.PoseLerpSpeed = 0.7f;
		Universal_ON();
		Player_Controller.InventarController.PlayerBusy = false;
		if (_SoundPlay)
		{
			ActionGO[0].GetComponent<Boat_Script>().SoundBoatSit.Play();
			yield return wfs_05;
			Shader.SetGlobalFloat("_NoiseLevel_River", 2f);
			Player_Controller.Player_SoundController.Take_Item_Base_On(0.9f, 0.5f);
		}
		Player_Controller.InventarController.Tasks_Main_State[34] = 0;
		Player_Controller.InBoat = true;
		// Limits the downward look while in the boat; Boat_Main_Off sets it back to 75.
		Player_Controller.MouseLook.DownPredel = 46f;
		yield return wfs_05;
		Player_Controller.CameraLerpSpeed = 2f;
		Player_Controller.PoseLerpSpeed = 2f;
		ActionGO[0].GetComponent<Boat_Script>().Prichal_Otskok = false;
		ActionGO[0].GetComponent<Boat_Script>().PlayerTR = ((Component)(object)Player_Controller).gameObject.transform;
		ActionGO[0].GetComponent<Boat_Script>().Player_Controller = Player_Controller;
		ActionGO[0].GetComponent<Boat_Script>().KeyManager = KeyManager;
		ActionGO[0].GetComponent<Boat_Script>().BoatStart();
		ActionGO[0].GetComponent<Rigidbody>().useGravity = true;
		ActionGO[0].GetComponent<Rigidbody>().isKinematic = false;
		ActionGO[0].GetComponent<Rigidbody>().Sleep();
		Player_Controller.Raskachka_null();
		yield return wfs_1;
		Boat_Main_Pause = false;
		Player_Controller.Raskachka_null();
		Player_Controller.PoseLerpSpeed = 25f;
		Player_Controller.CameraControl = true;
		ActionGO[0].GetComponent<Boat_Script>().Control_Add = true;
	}

	/// <summary>
	/// Uses Prichal ActionGO[2] when Nos is closer to ActionGO[4] than to ActionGO[5] by more than
	/// 0.01, otherwise ActionGO[3]. If Boat_Script.Control is already off it stops after Prichal;
	/// otherwise player control returns after 1.3 s.
	/// </summary>
	private IEnumerator Boat_Main_Off()
	{
		Player_Controller.InBoat = false;
		ActionGO[0].GetComponent<Rigidbody>().useGravity = false;
		ActionGO[0].GetComponent<Rigidbody>().isKinematic = true;
		Player_Controller.HandsGlobalAnim.SetTrigger("Hands_BoatSit");
		Player_Controller.CameraAnimator.SetTrigger("Enter_Boat");
		Player_Controller.FixedDeltaTime_Def();
		Shader.SetGlobalFloat("_NoiseLevel_River", 0.7f);
		if (Vector3.Distance(ActionGO[4].transform.position, ActionGO[0].GetComponent<Boat_Script>().Nos.position) <= Vector3.Distance(ActionGO[5].transform.position, ActionGO[0].GetComponent<Boat_Script>().Nos.position) - 0.01f)
		{
			ActionGO[0].GetComponent<Boat_Script>().PrichalPose = ActionGO[2].transform;
		}
		else
		{
			ActionGO[0].GetComponent<Boat_Script>().PrichalPose = ActionGO[3].transform;
		}
		ActionGO[0].GetComponent<Boat_Script>().SoundBoatOut.Play();
		ActionGO[0].GetComponent<Boat_Script>().Prichal();
		if (!ActionGO[0].GetComponent<Boat_Script>().Control)
		{
			yield break;
		}
		ActionGO[1].GetComponent<ToolAction>().Boat_Main_State = false;
		ActionGO[0].GetComponent<Boat_Script>().Control = false;
		ActionGO[0].GetComponent<Boat_Script>().WaterVave_Stop_2_3();
		ActionGO[1].GetComponent<ToolAction>().BoatTimeOut();
		Universal_ON();
		Player_Controller.MouseLook.DownPredel = 75f;
		yield return new WaitForSeconds(1.3f);
		if (!Player_Controller.DamageController.Dead)
		{
			((Collider)ActionGO[0].GetComponent<Boat_Script>().EngineStartTrigger.GetComponent<BoxCollider>()).enabled = true;
			Universal_OFF();
			Player_Controller.InventarController.PlayerBusy = false;
		}
	}

	/// <summary>
	/// Takes over the player and starts a rotation QTE. This object is set as the QTE's GO_Message;
	/// Fast_Puzzle_Done clears it again.
	/// </summary>
	private IEnumerator Boat_FirstStart_Corut()
	{
		((Component)(object)Do_Controller.MeshContur[0]).gameObject.SetActive(false);
		Universal_ON();
		Do_Controller.Player_Controller.InventarController.InventarReset();
		Boat_FirstStart_On = true;
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		yield return wfs_05;
		Player_Controller.QTERotation_On(10f, 1, 3);
		Player_Controller.QTERotationComp.GO_Message = ((Component)(object)this).gameObject;
		if ((bool)Sound_Message)
		{
			Player_Controller.QTERotationComp.Sound_Message = Sound_Message;
		}
		Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
		ActionGO[4].SetActive(true);
	}

	public void Fast_Prichal_Load()
	{
		ActionGO[0].GetComponent<Boat_Script>().PrichalPose = ActionGO[2].transform;
		ActionGO[0].GetComponent<Boat_Script>().PrichalFast();
	}

	public void Fast_Puzzle_Done()
	{
		StartCoroutine(Fast_Puzzle_Done_Corut());
		Player_Controller.QTERotationComp.GO_Message = null;
	}

	/// <summary>
	/// First start: the player is released at once, then the motor starts and the boat effects
	/// begin. The boat animation plays 0.5 s later and the engine trigger switches on at 4.5 s. At
	/// 5 s the boat turns dynamic and music plays.
	/// </summary>
	private IEnumerator Fast_Puzzle_Done_Corut()
	{
		if (Verstak_E_ButtonOff)
		{
			Player_Controller.E_Button_Block.SetActive(false);
		}
		if (Boat_FirstStart)
		{
			Boat_FirstStart_On = false;
			Universal_OFF();
			Player_Controller.InventarController.PlayerBusy = false;
			((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
			ActionGO[3].GetComponent<Boat_Script>().MotorStart_First();
			Player_Controller.InventarController.Tasks_Main_State[27] = 0;
			Player_Controller.InventarController.Tasks_Main_State[5] = 0;
			Do_Controller.Player_Controller.QTERotation_Off();
			ActionGO[4].SetActive(false);
			((Behaviour)RotatorScript).enabled = true;
			ActionGO[5].GetComponent<ParticleSystem>().Play();
			ActionGO[1].GetComponent<Animator>().SetFloat("SpeedVave", 1f);
			ActionGO[3].GetComponent<Boat_Script>().WaterVave[0].Play();
			yield return wfs_05;
			ActionGO[2].GetComponent<Animator>().SetTrigger("Boat_Start");
			yield return new WaitForSeconds(4f);
			((Collider)ActionGO[0].GetComponent<BoxCollider>()).enabled = true;
			yield return wfs_05;
			((Behaviour)ActionGO[2].GetComponent<Animator>()).enabled = false;
			ActionGO[3].GetComponent<Rigidbody>().useGravity = true;
			ActionGO[3].GetComponent<Rigidbody>().isKinematic = false;
			Player_Controller.CutSceneController.Music[6].Play();
			Player_Controller.InventarController.Tasks_Main_State[27] = 0;
			Player_Controller.InventarController.Tasks_Main_State[5] = 0;
		}
	}

	/// <summary>
	/// Runs on the part object but reads the flags on ActionGO[0]. The part that completes the pair
	/// enables that object's collider after 1 s and saves through Save_Trigger_Comp[4].
	/// </summary>
	private IEnumerator CheckBoatEngine()
	{
		if (ActionGO[0].GetComponent<ToolAction>().Boat_BenzDone && ActionGO[0].GetComponent<ToolAction>().Boat_StarterDone)
		{
			yield return wfs_1;
			((Collider)ActionGO[0].GetComponent<BoxCollider>()).enabled = true;
			Player_Controller.CutSceneController.Save_Trigger_Comp[4].SaveGame();
		}
	}

	public void BoatTimeOut()
	{
		StartCoroutine(BoatTimeOut_Corut());
	}

	/// <summary>
	/// Switches this collider off for 2 s after leaving the boat so the same press cannot re-board.
	/// </summary>
	private IEnumerator BoatTimeOut_Corut()
	{
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		yield return wfs_2;
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = true;
	}

	/// <summary>
	/// Retires the trigger and starts the train scene. Inventory is closed and locked (CanInventar
	/// false), and the player is taken over without a release here.
	/// </summary>
	public void Train_Barrier_Func()
	{
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		Player_Controller.CutSceneController.TrainScene();
		Player_Controller.InventarController.Tasks_Main_State[15] = 0;
		Player_Controller.InventarController.Tasks_Add_State[3] = 0;
		Player_Controller.InventarController.PlayerBusy = true;
		Player_Controller.SitState = false;
		Player_Controller.InventarController.InventarReset_AllGUI();
		Player_Controller.InventarController.CanInventar = false;
		Universal_ON();
	}

	/// <summary>
	/// Retires this object: collider off, input off and outline 0 hidden. The player's state is not
	/// touched.
	/// </summary>
	public void UniversalOff()
	{
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		Control = false;
		((Component)(object)Do_Controller.MeshContur[0]).gameObject.SetActive(false);
	}

	/// <summary>
	/// Started from outside Use_Func: sets Control itself and shows the meter, while the player
	/// keeps the current pose targets.
	/// </summary>
	public void CascadeBook_ChoiseOn()
	{
		QTE_Shkala_Default();
		Player_Controller.SitState = false;
		Player_Controller.InventarController.PlayerBusy = true;
		Cascad_BookChoise_On = true;
		Control = true;
		SoundDone.Play();
		Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		Player_Controller.ShkalaQTE_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[10];
		Player_Controller.E_Button_Block.SetActive(true);
		Player_Controller.ShkalaQTE_Block.SetActive(true);
	}

	public void Cascad_BookChoise_Off()
	{
		((Collider)Player_Controller.controller).enabled = true;
		Player_Controller.CameraControl = true;
		Player_Controller.PlayerPoseControl = true;
		Player_Controller.InventarController.PlayerBusy = false;
		Cascad_BookChoise_On = false;
		Player_Controller.InventarController.CanInventar = true;
		QTE_Shkala_Default();
		Player_Controller.E_Button_Block.SetActive(false);
		Player_Controller.ShkalaQTE_Block.SetActive(false);
		StartCoroutine(Cascad_BookChoise_Off_Timer());
	}

	/// <summary>
	/// The collider comes back 2 s after leaving; Cascad_BookChoise_Off does not switch it off
	/// itself.
	/// </summary>
	private IEnumerator Cascad_BookChoise_Off_Timer()
	{
		yield return wfs_2;
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = true;
	}

	/// <summary>
	/// Win callback: hands over to Action_Trigger.Blue_Room_Fin on the same object and hides the
	/// meter UI.
	/// </summary>
	public void Cascad_BookChoise_Win()
	{
		Cascad_BookChoise_On = false;
		base.gameObject.GetComponent<Action_Trigger>().Blue_Room_Fin();
		QTE_Shkala_Default();
		Player_Controller.E_Button_Block.SetActive(false);
		Player_Controller.ShkalaQTE_Block.SetActive(false);
	}

	/// <summary>
	/// Takes over the player at the bed targets and shows the sleep meter. Outline 0 is hidden
	/// until SleepOff.
	/// </summary>
	public void SleepOnFunc()
	{
		QTE_Shkala_Default();
		Player_Controller.InventarController.InventarReset();
		Player_Controller.SitState = false;
		Player_Controller.InventarController.PlayerBusy = true;
		((Collider)Player_Controller.controller).enabled = false;
		Player_Controller.CameraControl = false;
		Player_Controller.PlayerPoseControl = false;
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
		Player_Controller.CameraTarget = CameraTarget;
		SleepOn = true;
		((Component)(object)Do_Controller.MeshContur[0]).gameObject.SetActive(false);
		SoundDone.Play();
		Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		Player_Controller.ShkalaQTE_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[6];
		Player_Controller.ShkalaQTE_Block.SetActive(true);
		Player_Controller.E_Button_Block.SetActive(true);
	}

	public void SleepOff()
	{
		((Collider)Player_Controller.controller).enabled = true;
		Player_Controller.CameraControl = true;
		Player_Controller.PlayerPoseControl = true;
		Player_Controller.InventarController.PlayerBusy = false;
		SleepOn = false;
		SleepMode = false;
		Player_Controller.Menu_Script.CutSceneOn = false;
		QTE_Shkala_Default();
		Player_Controller.E_Button_Block.SetActive(false);
		Player_Controller.ShkalaQTE_Block.SetActive(false);
		((Component)(object)Do_Controller.MeshContur[0]).gameObject.SetActive(true);
	}

	/// <summary>
	/// Marks sleep done, hides the flashlight and UI, closes task 20 and starts the black-screen
	/// sequence.
	/// </summary>
	public void Sleep_Win()
	{
		Player_Controller.Menu_Script.CutSceneOn = true;
		SleepMode = true;
		SleepDone = true;
		QTE_Shkala_Default();
		Player_Controller.InventarDorvenoOff();
		Player_Controller.InventarController.PhonarGO.SetActive(false);
		Player_Controller.E_Button_Block.SetActive(false);
		Player_Controller.ShkalaQTE_Block.SetActive(false);
		Player_Controller.InventarController.Tasks_Main_State[20] = 0;
		Player_Controller.CameraAnimator.SetBool("CameraSleep", true);
		Player_Controller.CutSceneController.Sound[3].Play();
		StartCoroutine(Sleep_Black_Corut());
	}

	/// <summary>
	/// Music at 2 s and black screen at 3 s, after which the object is deactivated. After SleepTime
	/// the wake-up starts and the game is saved through Save_Trigger_Comp[6].
	/// </summary>
	private IEnumerator Sleep_Black_Corut()
	{
		yield return wfs_2;
		Player_Controller.CutSceneController.Music[15].Play();
		yield return wfs_1;
		Player_Controller.ScreensFX_Anim.SetBool("BlackOn", true);
		Player_Controller.CutSceneController.Sound[10].Play();
		Do_Controller.Active = false;
		Do_Controller.OnlyMeshOff();
		Control = false;
		yield return new WaitForSeconds(SleepTime);
		StartCoroutine(Sleep_Off_Corut());
		Player_Controller.CutSceneController.HermoDoor_Ready();
		Player_Controller.CutSceneController.Save_Trigger_Comp[6].SaveGame();
	}

	/// <summary>
	/// Moves the player to Scene_Loaded.PlayerPose[2] with the pose target 0.9 below it, then plays
	/// the flashback. The screen clears at 3.5 s and sounds follow; SleepOff runs about 14.5 s
	/// later.
	/// </summary>
	private IEnumerator Sleep_Off_Corut()
	{
		yield return new WaitForSeconds(0f);
		if ((bool)Player_Controller.CutSceneController)
		{
			Player_Controller.CutSceneController.Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = Player_Controller.CutSceneController.Scene_Loaded.PlayerPose[2].position;
			PlayerPoseTarget.position = new Vector3(Player_Controller.CutSceneController.Scene_Loaded.PlayerPose[2].position.x, Player_Controller.CutSceneController.Scene_Loaded.PlayerPose[2].position.y - 0.9f, Player_Controller.CutSceneController.Scene_Loaded.PlayerPose[2].position.z);
			if ((bool)Sleep_newTarget)
			{
				CameraTarget.position = Sleep_newTarget.position;
			}
			Player_Controller.CutSceneController.Flashback_1_Father(1);
		}
		yield return wfs_3;
		Player_Controller.CameraAnimator.SetBool("CameraSleep", false);
		yield return wfs_05;
		Player_Controller.ScreensFX_Anim.SetBool("BlackOn", false);
		yield return wfs_6;
		Player_Controller.CutSceneController.Sound[4].Play();
		yield return wfs_3;
		Player_Controller.CutSceneController.Sound[8].Play();
		yield return wfs_2;
		SleepOff();
	}

	public void QTE_Shkala_Default()
	{
		Shkala = 0f;
		Player_Controller.ShkalaQTEProgress = 0f;
	}

	public void PoseTarget_CorrectorXZ_Func()
	{
		PlayerPose_XZ_Cash = PlayerPoseTarget.position;
		PlayerPose_XZ_Cash.x = PlayerPoseTarget_CorrectorXZ.position.x;
		PlayerPose_XZ_Cash.z = PlayerPoseTarget_CorrectorXZ.position.z;
		PlayerPoseTarget.position = PlayerPose_XZ_Cash;
	}

	/// <summary>
	/// Example: stored chapter 2, level 3. This object at 2/4 makes it 2/4; 3/1 leaves it unchanged
	/// because level 1 is below 3.
	/// </summary>
	public void SaveFunction()
	{
		Player_Controller.Menu_Script.FactGlavaNumber = FactGlavaNumber;
		Player_Controller.Menu_Script.FactLevelNumber = Level_ID;
		if (FactGlavaNumber >= Player_Controller.Menu_Script.Glava_ID && Level_ID >= Player_Controller.Menu_Script.Level_ID)
		{
			Player_Controller.Menu_Script.Glava_ID = FactGlavaNumber;
			Player_Controller.Menu_Script.Level_ID = Level_ID;
		}
		Player_Controller.IconAnim(1);
	}

	public void LoadState()
	{
		StartCoroutine(LoadState_Corut());
	}

	/// <summary>
	/// Waits 0.1 s before replaying On_State, so the replay runs after the frame the load call came
	/// from.
	/// </summary>
	private IEnumerator LoadState_Corut()
	{
		yield return new WaitForSeconds(0.1f);
		if (On_State == 1)
		{
			ToolDone();
		}
		if (On_State == 2)
		{
			Shitok_Simple_LoadState();
		}
		if (On_State == 3)
		{
			StartCoroutine(ZamokElevatorOpen());
		}
	}

	/// <summary>
	/// Puts each mode into its finished state without animations. ToolRichag is cleared afterwards
	/// so the meter cannot be entered again.
	/// </summary>
	public void ToolDone()
	{
		if (ToolRichag)
		{
			ToolAction1_Win(1, 1);
			ToolRichag = false;
		}
		if (Shitok_Richag)
		{
			ShitokLampMat.SetFloat("_Lamp_1", 0f);
			ShitokLampMat.SetFloat("_Lamp_2", 0f);
			ShitokLampMat.SetFloat("_Lamp_3", 0f);
			ShitokPuzzle_ID = 3;
			if ((bool)DoorLamp)
			{
				DoorLamp.SetActive(true);
			}
		}
		if (DoorLocker)
		{
			if ((bool)Door)
			{
				Door.CloseID = 0;
			}
			((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		}
		if (Shitok_Cascade)
		{
			StartCoroutine(Shitok_Cascade_Act(0));
		}
		if (Cable_Rubilnik)
		{
			if ((bool)Rubilnik_Light)
			{
				Rubilnik_Light.SetActive(false);
			}
			((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
			Anim[0].SetTrigger("Fast_Win");
			Player_Controller.CutSceneController.RAN_Energy_Uzel(Cable_Rubilnik_ID, 1);
			Player_Controller.CutSceneController.Muravey_Hert_Us();
		}
		if (Shitok_CameraDetector)
		{
			StartCoroutine(Shitok_CameraDetectorOff(1));
		}
	}

	/// <summary>
	/// Toggles the Koster. Lighting needs item 18 and Zashigalka_Level above 0.1; otherwise a
	/// thought line plays and the toggle is undone. The SphereCollider is off for 2 s to block
	/// double presses.
	/// </summary>
	private IEnumerator Koster_On_Func()
	{
		((Collider)((Component)(object)this).gameObject.GetComponent<SphereCollider>()).enabled = false;
		Koster_On = !Koster_On;
		if (Koster_On && (Player_Controller.InventarController.Zashigalka_Level <= 0.1f || !Player_Controller.InventarController.ItemsAll[18]))
		{
			if (!Player_Controller.InventarController.ItemsAll[18])
			{
				Player_Controller.CutSceneController.Dorveno_Mind_Uni(5, 1);
			}
			if (Player_Controller.InventarController.ItemsAll[18] && Player_Controller.InventarController.Zashigalka_Level <= 0.1f)
			{
				Player_Controller.CutSceneController.Dorveno_Mind_Uni(6, 1);
			}
			Koster_On = false;
		}
		if (Koster_On)
		{
			Anim[0].SetTrigger("KosterOn");
			ActionGO[0].SetActive(true);
			ActionGO[1].GetComponent<ParticleSystem>().Play();
			ActionGO[2].GetComponent<ParticleSystem>().Play();
		}
		if (!Koster_On)
		{
			if (ActionGO[0].activeSelf)
			{
				Sound[0].Play();
			}
			Anim[0].SetTrigger("KosterOff");
			ActionGO[1].GetComponent<ParticleSystem>().Stop();
			ActionGO[2].GetComponent<ParticleSystem>().Stop();
		}
		yield return wfs_1;
		Anim[0].ResetTrigger("KosterOn");
		Anim[0].ResetTrigger("KosterOff");
		if (!Koster_On)
		{
			ActionGO[0].SetActive(false);
		}
		yield return wfs_1;
		if (!Koster_On)
		{
			ActionGO[1].GetComponent<ParticleSystem>().Clear();
		}
		((Collider)((Component)(object)this).gameObject.GetComponent<SphereCollider>()).enabled = true;
	}

	/// <summary>
	/// Runs on the object that starts the sequence and drives the ToolAction on ActionGO[1], which
	/// runs the meter. The intro wait is 6 s for the full variant and 1 s for CableEnter. After it,
	/// Cable_Rubilnik_True and Control are set on that object.
	/// </summary>
	private IEnumerator Cable_Rubilnik_OnFunc()
	{
		Cable_Rubilnik_Mode = true;
		ActionGO[1].GetComponent<ToolAction>().Cable_Rubilnik_Mode = true;
		Universal_ON();
		if (!ActionGO[1].GetComponent<ToolAction>().Cable_Rubilnik_CableEnter)
		{
			Player_Controller.PoseLerpSpeed = 0.8f;
			Player_Controller.CameraLerpSpeed = 0.8f;
		}
		if ((bool)CameraTarget_ForCable)
		{
			Player_Controller.CameraTarget = CameraTarget_ForCable;
			((Behaviour)((Component)(object)CameraTarget_ForCable).gameObject.GetComponent<Animator>()).enabled = true;
		}
		Player_Controller.Can_Zahvat = false;
		Sound[0].Play();
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		Player_Controller.InventarController.InventarReset();
		Player_Controller.Tool_Action = ((Component)(object)this).gameObject.GetComponent<ToolAction>();
		yield return wfs_05;
		if (!ActionGO[1].GetComponent<ToolAction>().Cable_Rubilnik_CableEnter)
		{
			Player_Controller.CameraAnimator.SetTrigger("Cable_1_Cam");
			Player_Controller.PoseLerpSpeed = PoseLerpSpeed;
			Player_Controller.CameraLerpSpeed = CameraLerpSpeed;
		}
		else
		{
			Player_Controller.CameraAnimator.SetTrigger("Cable_1_Cam_2");
		}
		yield return wfs_05;
		ActionGO[1].GetComponent<ToolAction>().Player_Controller = Player_Controller;
		ActionGO[1].GetComponent<ToolAction>().KeyManager = KeyManager;
		ActionGO[1].GetComponent<ToolAction>().Cable_1_Rubilnik_On();
		if (!ActionGO[1].GetComponent<ToolAction>().Cable_Rubilnik_CableEnter)
		{
			yield return new WaitForSeconds(6f);
		}
		else
		{
			yield return wfs_1;
		}
		if ((bool)CameraTarget_ForCable)
		{
			Player_Controller.CameraTarget = CameraTarget;
		}
		QTE_Shkala_Default();
		Player_Controller.ShkalaQTE_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[3];
		Player_Controller.Mouse_L_Or_R_On(1);
		Player_Controller.ShkalaQTE_Block.SetActive(true);
		ActionGO[1].GetComponent<ToolAction>().Cable_Rubilnik_True = true;
		ActionGO[1].GetComponent<ToolAction>().Control = true;
	}

	public void Cable_1_Rubilnik_On()
	{
		ActionGO[0].SetActive(true);
		if (Cable_Rubilnik_CableEnter)
		{
			Anim[0].SetTrigger("OnlyCable_Start");
		}
		else
		{
			Anim[0].SetTrigger("Cable_1");
		}
	}

	public void ToolRichag_Comment_Func()
	{
		Player_Controller.CutSceneController.Dorveno_Mind_Uni(42, 1);
	}

	/// <summary>
	/// Runs on the meter object after a full meter. It marks ActionGO[3] as done (On_State 1).
	/// Player control returns 5 s later, followed by the scene call chosen by Cable_Rubilnik_ID.
	/// </summary>
	private IEnumerator Cable_Rubilnik_Win()
	{
		Cable_Rubilnik_Mode = false;
		if ((bool)Rubilnik_Light)
		{
			Rubilnik_Light.SetActive(false);
		}
		Anim[0].SetTrigger("Cable_Win");
		Player_Controller.CameraAnimator.SetTrigger("Cable_Win");
		Cable_Rubilnik_True = false;
		Player_Controller.ShkalaQTE_Block.SetActive(false);
		ActionGO[3].GetComponent<ToolAction>().On_State = 1;
		yield return wfs_3;
		Sound[6].Play();
		Sound[7].Play();
		yield return wfs_2;
		Universal_OFF();
		Player_Controller.Can_Zahvat = true;
		Cable_Rubilnik = false;
		ActionGO[0].SetActive(false);
		Player_Controller.InventarController.PlayerBusy = false;
		Player_Controller.Tool_Action = null;
		if (Cable_Rubilnik_ID == 1)
		{
			Player_Controller.CutSceneController.AfterContainers();
		}
		if (Cable_Rubilnik_ID == 2 || Cable_Rubilnik_ID == 3 || Cable_Rubilnik_ID == 4 || Cable_Rubilnik_ID == 5 || Cable_Rubilnik_ID == 6)
		{
			Player_Controller.CutSceneController.RAN_Energy_Uzel(Cable_Rubilnik_ID, 0);
			Player_Controller.CutSceneController.PartnerGotovoPhrase = true;
		}
	}

	private IEnumerator Cable_Rubilnik_TimeOut_Corut()
	{
		Cable_Rubilnik_TimeOut = true;
		yield return new WaitForSeconds(0.12f);
		Cable_Rubilnik_TimeOut = false;
	}

	public void LukBarrier_On()
	{
		if ((bool)LukBarrier)
		{
			LukBarrier.SetActive(true);
		}
	}

	/// <summary>
	/// On death during the cable meter, only hides ActionGO[0].
	/// </summary>
	public void PlayerDead()
	{
		if (Cable_Rubilnik_True && Cable_Rubilnik)
		{
			Cable_Rubilnik_OFF_Fast();
		}
	}

	public void Cable_Rubilnik_OFF_Fast()
	{
		ActionGO[0].SetActive(false);
	}

	/// <summary>
	/// Immediate form. Zamok_Simple_DoneCorut spaces the same steps 0.5 s apart and adds a sound.
	/// </summary>
	public void Zamok_Simple_Done()
	{
		On_State = 3;
		((Behaviour)Anim[0]).enabled = true;
		base.gameObject.GetComponent<Damage_Prop>().Zamok_Crush();
	}

	private IEnumerator Zamok_Simple_DoneCorut()
	{
		On_State = 3;
		yield return wfs_05;
		((Component)(object)this).gameObject.GetComponent<Damage_Prop>().Zamok_Crush();
		yield return wfs_05;
		((Behaviour)Anim[0]).enabled = true;
		Sound[0].Play();
	}

	/// <summary>
	/// Load replay for On_State 3: animator on, then the crush 0.1 s later.
	/// </summary>
	private IEnumerator ZamokElevatorOpen()
	{
		((Behaviour)Anim[0]).enabled = true;
		yield return wfs_01;
		((Component)(object)this).gameObject.GetComponent<Damage_Prop>().Zamok_Crush();
	}

	private IEnumerator Elevator_Locker_Act()
	{
		if (!Player_Controller.InventarController.Items_Quest[5] && Subtitles == 0 && (bool)Player_Controller.CutSceneController)
		{
			Player_Controller.CutSceneController.Partner_Timer_Text(0, 1);
			Subtitles = -1;
			yield return new WaitForSeconds(6f);
			Player_Controller.CutSceneController.Partner_Timer_Text(1, 0);
		}
		if (!Player_Controller.InventarController.Items_Quest[5])
		{
			yield break;
		}
		((Component)(object)Player_Controller.CutSceneController.Music[1]).gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		((Component)(object)Player_Controller.CutSceneController.Music[5]).gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		Player_Controller.CutSceneController.Music[3].Play();
		SoundDone2.Play();
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
		Player_Controller.CutSceneController.Partner_Timer_Text(2, 1);
		Player_Controller.InventarController.Items_Quest[5] = false;
		Player_Controller.CutSceneController.EnterPerehodnik();
	}

	/// <summary>
	/// 1 s after opening, chooses a partner line from Zashigalka_Level, Items_Quest[11] and the
	/// PechkaScript Drova flag. 0.1 or less with neither gives 8; 0.9 or more with neither gives 9;
	/// 0.1 or less with either gives 10.
	/// </summary>
	private IEnumerator Pechka_Door_TalkPartner()
	{
		yield return new WaitForSeconds(1f);
		if (Player_Controller.InventarController.Zashigalka_Level <= 0.1f && !Player_Controller.InventarController.Items_Quest[11] && !ActionGO[0].GetComponent<PechkaScript>().Drova)
		{
			Player_Controller.CutSceneController.Partner_Sound_Play(8);
		}
		if (Player_Controller.InventarController.Zashigalka_Level >= 0.9f && !Player_Controller.InventarController.Items_Quest[11] && !ActionGO[0].GetComponent<PechkaScript>().Drova)
		{
			Player_Controller.CutSceneController.Partner_Sound_Play(9);
		}
		if ((Player_Controller.InventarController.Zashigalka_Level <= 0.1f && Player_Controller.InventarController.Items_Quest[11]) || (Player_Controller.InventarController.Zashigalka_Level <= 0.1f && ActionGO[0].GetComponent<PechkaScript>().Drova))
		{
			Player_Controller.CutSceneController.Partner_Sound_Play(10);
		}
	}

	private IEnumerator Pechka_Door_ColliderOff()
	{
		yield return new WaitForSeconds(1f);
		((Collider)((Component)(object)this).gameObject.GetComponent<BoxCollider>()).enabled = false;
	}

	public void Damage()
	{
	}

	/// <summary>
	/// DifID values other than 0, 1 and 2 leave Richag_Diff as it was.
	/// </summary>
	public void DifficultSet()
	{
		if ((bool)Player_Controller && (bool)Player_Controller.CutSceneController)
		{
			if (Player_Controller.CutSceneController.DifID == 0)
			{
				Richag_Diff = 1.5f;
			}
			if (Player_Controller.CutSceneController.DifID == 1)
			{
				Richag_Diff = 1f;
			}
			if (Player_Controller.CutSceneController.DifID == 2)
			{
				Richag_Diff = 0.7f;
			}
		}
	}

	public void ShkalaQTE_Reset()
	{
		ShkalaCash = 0f;
		Shkala = 0f;
		Exit = 0f;
		Player_Controller.ShkalaProgress = Exit * 30f;
		Player_Controller.ShkalaQTEProgress = Shkala * 30f;
	}

	/// <summary>
	/// Per-frame drain: a running projector effect draws with argument 1 and the powered
	/// Shitok_Richag mode with argument 3. When power reaches PREDEL_To_Off the video stops, or the
	/// Shitok_Richag mode is left, with the power-fail sound.
	/// </summary>
	public void Check_CondensatorPower_Rashod()
	{
		if ((bool)On_Fx && On_Fx.activeSelf && Player_Controller.InventarController.ItemsAll[7] && Player_Controller.Player_ID == 0)
		{
			Player_Controller.InventarController.CondensatorPower_Rashod(1, false);
			if (Player_Controller.InventarController.CondensatorPower <= Player_Controller.InventarController.PREDEL_To_Off)
			{
				OFF_Fx_Fast();
				Do_Controller.Player_Controller.Player_SoundController.Power_Fail_Play();
			}
		}
		if (Shitok_Richag_On && Player_Controller.Shitok_Richag_On && Shitok_Puzzle_NeedCondens)
		{
			Player_Controller.InventarController.CondensatorPower_Rashod(3, false);
			if (Player_Controller.InventarController.CondensatorPower <= Player_Controller.InventarController.PREDEL_To_Off)
			{
				StartCoroutine(Shitok_Richag_OFF(1));
				Do_Controller.Player_Controller.Player_SoundController.Power_Fail_Play();
			}
		}
	}
}
