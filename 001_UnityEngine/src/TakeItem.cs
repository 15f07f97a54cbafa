/*
 * A per-object interaction component whose many inspector flags mark what kind of interactable
 * this instance is (ammo, books, terminals, puzzles, car parts and more), with Start and Update
 * branching on them. Start caches the input action set and the camera target's rest position, then
 * hides or resets the scene objects tied to whichever flags are set. Update mostly runs while
 * Control is true: it steers the camera target, drives the assembly puzzle, turns a fresh press of
 * the use input into Use_Func, and feeds a held press into Exit_Func with a progress bar. On the
 * gamepad and new-input paths, a held button is reported as a level, so UseButtonState and
 * UseButtonUpState turn it into single press and release events. A profiler key force-finishes
 * some puzzles, and the FOV drift and condensator check run every frame whatever Control is.
 */
using UnityEngine;

public partial class TakeItem : MonoBehaviour
{
	/// <summary>
	/// Holds whether the use button was down on the previous frame. Use_Func or DetailPuzzle_Func
	/// then fires only on the frame the button goes from released to held. The puzzle block in
	/// Update runs first and sets this flag, so while the assembly puzzle is active, a gamepad
	/// press reaches DetailPuzzle_Func but not Use_Func in the same frame.
	/// </summary>
	public bool UseButtonState = false;

	/// <summary>
	/// Release-edge counterpart of UseButtonState: Exit is reset to zero only on the first frame
	/// the gamepad or new-input button is seen released, not on every released frame.
	/// </summary>
	public bool UseButtonUpState = false;

	public Subtitles_Interface SubtitlesInterface;

	public Key_Manager KeyManager;

	public CutScene_Controller CutScene_ContComp;

	public DoController Do_Controller;

	public PlayerController Player_Controller;

	public Inventar_Controller InventarController;

	public string Load_Decsript;

	public string Descript;

	/// <summary>
	/// Gates all input handling in Update; while false, Update only checks the profiler shortcut,
	/// the rocking-chair FOV drift and the condensator drain.
	/// </summary>
	public bool Control;

	/// <summary>
	/// Start forces this to true for the consumable-style categories (ammo, food, battery, syringe,
	/// parts and the Himoz flag), whatever the inspector says.
	/// </summary>
	public bool Simple_Prop;

	private Transform HandsParent;

	private Vector3 HandsParentPose;

	[Header("   ____________________________________________________________")]
	public bool CanCameraMov;

	/// <summary>
	/// Rest position that PlayerTarget is pulled back toward every frame while camera movement is
	/// active; captured by SaveCameraTargetPose.
	/// </summary>
	private Vector3 CameratargetDefPose;

	private Vector3 CameratargetDefPose_cash;

	[Header(" Components  ____________________________________________________________")]
	public DronController Dron_Control;

	[Header(" Category  ____________________________________________________________")]
	public bool GunPatron;

	[Header(" ____________________________________________________________")]
	public bool UziPatron;

	[Header(" ____________________________________________________________")]
	public bool Gun;

	public int Gun_Var;

	[Header(" ____________________________________________________________")]
	public bool Uzi;

	public bool Uzi_Ach = false;

	[Header(" ____________________________________________________________")]
	public bool Detector;

	[Header(" ____________________________________________________________")]
	public bool GazBallon;

	[Header(" ____________________________________________________________")]
	public bool DetectorForSale;

	[Header(" ____________________________________________________________")]
	public bool Dron;

	[Header(" Блок книга, компьютер или фото ____________________________________________________________")]
	public bool Books_And_Computers;

	[Header(" ____________________________________________________________")]
	public bool Book;

	public bool Book_Dorveno;

	public bool Book_Work;

	public bool Book_Autoload;

	public bool BookRead;

	public int BookTextID;

	public Sprite[] Photos;

	public Vector3 ItemCashPose;

	public Material Book_GUI_Mat;

	public int BookEvent = 0;

	[Header(" ____________________________________________________________")]
	public bool Photo;

	public bool PhotoLook;

	public bool MailText;

	public bool Game35MM;

	[Header(" ____________________________________________________________")]
	public bool Key;

	[Header(" ____________________________________________________________")]
	public bool MegafonController;

	[Header(" ____________________________________________________________")]
	public bool KeyClassic;

	[Header(" ____________________________________________________________")]
	public bool Propusk;

	[Header(" ____________________________________________________________")]
	public bool Flashlight;

	[Header(" ____________________________________________________________")]
	public bool BabkaZamokPredohr;

	[Header(" ____________________________________________________________")]
	public bool Condens;

	public bool Condens_Anim;

	public float CondensPower;

	public bool Condens_Battery;

	public bool Condens_Anim_Done;

	[Header(" ____________________________________________________________")]
	public bool ToolUp;

	[Header(" ____________________________________________________________")]
	public bool DronUp;

	[Header(" ____________________________________________________________")]
	public bool LebedkaRuchka;

	[Header(" ____________________________________________________________")]
	public bool BoatStarter;

	[Header(" ____________________________________________________________")]
	public bool BenzCan;

	[Header(" ____________________________________________________________")]
	public bool Plotina_Ventil;

	public bool Plotina_Ventil_On;

	public Transform VentilRot;

	private Vector3 VentilRot_Cash;

	[Header(" ____________________________________________________________")]
	public bool Velobike_Rul;

	public bool Velobike_Rul_On;

	[Header(" ____________________________________________________________")]
	public bool Mina_Lipuchka;

	public bool Mina_Lipuchka_On;

	public int Mina_Lipuchka_Hmm;

	[Header(" ____________________________________________________________")]
	public bool LebedkaPuzzle;

	public bool LebedkaPuzzle_On;

	public int LebedkaPuzzle_FirstDone;

	public Lebedka_Puzzle LebedkaPuzzle_Comp;

	public bool LebedkaPuzzle_NoRuchka;

	public int LebedkaPuzzle_ID;

	[Header(" ____________________________________________________________")]
	public bool Magnitola_Roof;

	public bool AudioUsilitel_Prop;

	public bool AudioUsilitel_Prop_Comment = false;

	[Header(" ____________________________________________________________")]
	public bool Cerkov_Gate;

	[Header(" ____________________________________________________________")]
	public bool Bag_Diafilm = false;

	[Header(" ____________________________________________________________")]
	public bool Diafilm;

	public int Diafilm_ID;

	public Sprite[] Diafilm_Sprite;

	[Header(" ____________________________________________________________")]
	public bool Cepochka;

	private GameObject CepochkaGO;

	public GameObject CepochkaGO_Prefab;

	[Header(" ____________________________________________________________")]
	public bool Cepochka_Item;

	public int Cepochka_Item_ID;

	[Header(" ____________________________________________________________")]
	public bool DetectorUp;

	[Header(" ____________________________________________________________")]
	public bool GunUp;

	[Header(" ____________________________________________________________")]
	public bool KeyUp;

	public bool KeyUp_FastSet;

	[Header(" ____________________________________________________________")]
	public bool Medic_Shpritz;

	public int Medic_Shpritz_ID;

	[Header(" ____________________________________________________________")]
	public bool Coin;

	[Header(" ____________________________________________________________")]
	public bool Details_Base;

	[Header(" ____________________________________________________________")]
	public bool Himoz;

	[Header(" ____________________________________________________________")]
	public bool Zashigalka;

	public bool Zashigalka_Gaz = false;

	[Header(" ____________________________________________________________")]
	public bool Drova;

	[Header(" ____________________________________________________________")]
	public bool Pechka_Set;

	public PechkaScript Pechka_Script;

	public bool Pechka_Zaslonka;

	public GameObject Sound_Message;

	[Header(" ____________________________________________________________")]
	public bool WDShka;

	[Header(" ____________________________________________________________")]
	public bool Obogrevatel;

	public bool Obogrevatel_State = false;

	[Header(" ____________________________________________________________")]
	public bool Terminal;

	public int TerminalID;

	public int Terminal_Category;

	public GameObject TerminalScreen;

	public Transform PlayerPoseTarget;

	public Transform PlayerTarget;

	private float CameraFOV_Cash;

	private Vector3 PlayerTarget_Cash;

	public bool[] MainMenu_State;

	public bool[] Expo_State;

	public bool[] Util_State;

	public bool[] Game_State;

	public bool[] None_State;

	public string[] ExpoItemName;

	public Sprite[] ExpoItem_Photo;

	public bool Util_1_On;

	public bool Util_2_On;

	public bool Util_3_On;

	public bool Terminal_Broken = false;

	public bool Terminal_FabricLocators = false;

	[Header(" ____________________________________________________________")]
	public bool MelodyPuzzle = false;

	public int MelodyPuzzle_Button;

	public Melody_Puzzle MelodyPuzzleComp;

	[Header(" ____________________________________________________________")]
	public bool MetallBox_Puzzle = false;

	public bool MetallBox_Puzzle_State = false;

	public GameObject MetallBox_Puzzle_GOOn;

	[Header(" ____________________________________________________________")]
	public bool Slotmashine = false;

	public bool SlotmashineState;

	public Slotmashine Slot_Mashine;

	public bool Slotmashine_Coin;

	[Header(" ____________________________________________________________")]
	public bool RAN_Capsula;

	[Header(" ____________________________________________________________")]
	public bool AmmoShkaf;

	public RAN_WeaponBox RANWeaponBox;

	[Header(" ____________________________________________________________")]
	public bool RAN_Shlem;

	[Header(" ____________________________________________________________")]
	public bool Dorveno_EWM;

	public bool EWM_BaseState;

	public bool EWM_FirstCut;

	public bool EWM_BabkaFlashback = false;

	public int Dorveno_EWM_ID2;

	public GameObject[] Dorveno_EWM_GO;

	public bool Dorveno_EWM_On;

	public EWM_Controller EWM_Contr = null;

	private GameObject EWM_Contr_GO;

	public GameObject EWM_ContrPrefab;

	public AudioSource EWM_click;

	public AudioSource EWM_Music;

	public Camera Cameras_Component = null;

	public int Dorveno_EWM_ID;

	public GameObject KrestikNolik_Prefab;

	private GameObject KrestikNolik_GO;

	public int KrestNul_Score_Player = 0;

	public int KrestNul_Score_Computer = 0;

	public GameObject Game_Pepelac_Prefab;

	private GameObject Game_Pepelac_GO;

	public AudioClip[] Dorveno_EWM_Music;

	public string[] SongName;

	[Header(" ____________________________________________________________")]
	public bool Puzzle_Sborka_Pause = false;

	public bool Puzzle_Sborka;

	public int Puzzle_Sborka_NeedDet;

	public int Puzzle_Sborka_ID;

	public bool Puzzle_Sborka_On;

	public int Puzzle_Done = 0;

	public int Puzzle_Fin_Variant;

	public int Puzzle_Fin_Variant_2;

	public int QTE_RotationVar;

	public Transform Puzzle_Rotate;

	private Vector3 Puzzle_Rotate_Cash;

	private float Puzzle_Rotate_Vector;

	private float Puzzle_Rotate_Lerp;

	private bool Puzzle_RotateAct;

	public Transform RaycastTarget;

	public Transform RaycastTR;

	private RaycastHit hit;

	public LayerMask RaycastMask;

	private Vector3 Raycast_Pose_Cash;

	private float Mouse_X_mouse;

	private float Mouse_Y_mouse;

	private float Mouse_XGamepad;

	private float Mouse_YGamepad;

	[Header(" ____________")]
	public Transform[] Puzzle_Detail_Ref;

	public Transform[] Puzzle_Detail;

	public int[] Puzzle_Detail_Task;

	public bool[] Puzzle_Detail_Select;

	public bool[] Puzzle_Detail_Done;

	public bool[] Puzzle_Det_NoUniversal;

	public Vector3[] Puzzle_Detail_Pose;

	public Vector3[] Puzzle_Detail_Rot;

	public int SelectedTrigger = 0;

	public MeshRenderer[] Puzzle_Detail_Contur;

	public LineRenderer Line_Renderer;

	private Transform SelectedDetail;

	private Transform Detail_Contur_Cash;

	public MeshRenderer[] Puzzle_Detail_Trigger;

	public Material SimpleContur_Mat;

	private int DetIndexCash;

	public Mesh NewGlobalMesh;

	[Header(" ____________________________________________________________")]
	public bool Take_Karburator;

	public Animator Local_HandsAnimator = null;

	public Transform GO_Main;

	public Transform GO_Ref;

	public Transform GO_Main2;

	public Transform GO_Ref2;

	/// <summary>
	/// Related scene objects addressed by fixed index; which indices are used depends on the
	/// category flag. For example, Gift touches entries 2, 4 and 5, so its array needs at least six
	/// elements, while NivaKapot uses 0 and 2.
	/// </summary>
	public GameObject[] ActionGO;

	[Header(" ____________________________________________________________")]
	public bool Start_EWM_Translator;

	[Header(" ____________________________________________________________")]
	public bool EWM_Translator;

	public bool EWM_Translator_State;

	[Header(" ____________________________________________________________")]
	public bool RAN_Terminal;

	public bool RAN_Terminal_State;

	public bool RAN_Terminal_Ready_ToCode = false;

	[Header(" ____________________________________________________________")]
	public bool Take_Karburator_Fin;

	[Header(" ____________________________________________________________")]
	public bool Wheel_Set;

	[Header(" ____________________________________________________________")]
	public bool CarFastDone;

	[Header(" ____________________________________________________________")]
	public bool Domkrat;

	public GameObject UslovieGO;

	[Header(" ____________________________________________________________")]
	public bool CarComputer;

	public Mesh NewMesh;

	[Header(" ____________________________________________________________")]
	public bool NivaInteractive;

	public bool NivaKapot;

	[Header(" ____________________________________________________________")]
	public bool Niva_Start;

	private int NivaStart_Try = 0;

	private bool Niva_Start_Timer;

	public bool NivaGarageStart;

	[Header(" ____________________________________________________________")]
	public bool Niva_Light;

	[Header(" ____________________________________________________________")]
	public bool Niva_Radio;

	public bool Niva_Radio_Plus;

	public bool Niva_Radio_Minus;

	public bool Niva_Radio_Vol_Plus;

	public bool Niva_Radio_Vol_Minus;

	public AudioSource Niva_Radio_Vol;

	[Header(" ____________________________________________________________")]
	public bool Niva_Dvornik;

	[Header(" ____________________________________________________________")]
	public bool CarPredohl;

	[Header(" ____________________________________________________________")]
	public int NivaCar_First;

	public int NivaCar_Event;

	public int NivaCar_TryEngineStart = 0;

	public bool NivaCar;

	public bool NivaCar_Exit;

	public bool NivaCar_Can_Exit_Pause;

	public GameObject Car_Component = null;

	public bool NivaPredohlDoor;

	public bool NivaPredohl;

	private bool NivaPredohl_Puzzle_State;

	public CarDoorRaycast Car_DoorRaycast = null;

	public TextMesh SpeedCar;

	public bool CarGarage;

	public bool NivaCar_CompOn;

	[Header(" ____________________________________________________________")]
	public bool Kachalka_Main;

	public bool Kachalka_Sit;

	public bool Kachalka_State;

	public int Kachalka_ID;

	public bool Kachalka_FOV;

	public bool Kachalka_Cut;

	/// <summary>
	/// Another TakeItem instance, referenced from this one rather than from this object's own
	/// flags.
	/// </summary>
	public TakeItem MainKachalkaComp;

	public bool Kachalka_Stat;

	[Header(" ____________________________________________________________")]
	public bool Elevator_Button;

	[Header(" ____________________________________________________________")]
	public bool Gift;

	[Header(" ____________________________________________________________")]
	public bool Magnitola = false;

	[Header(" ____________________________________________________________")]
	public bool BabkaMayak;

	public Transform TargetMayak = null;

	public bool BabkaMayak_Mudozvon;

	public int BabkaMayak_Mudozvon_Score;

	[Header(" ____________________________________________________________")]
	public bool PhoneMelody;

	public bool PhoneMelody_Act;

	[Header(" ____________________________________________________________")]
	public bool Eat;

	[Header(" ____________________________________________________________")]
	public bool AudioCasseta;

	public int AudioCassetaID;

	public int AudioCasseta_Text_ID;

	public bool ZapravkaCasseteText;

	[Header(" ____________________________________________________________")]
	public bool SecondPartVar;

	public bool TakeUziToilet;

	public bool CardPort;

	public bool CardPortDone;

	public bool CardPortText;

	public bool Card;

	public bool Lift_Final;

	public bool Lift_Final2;

	[Header(" ____________________________________________________________")]
	public bool Fleshka_Read_Final;

	[Header(" ____________________________________________________________")]
	public bool Plita;

	[Header(" ____________________________________________________________")]
	public bool PlitaKofe;

	[Header(" ____________________________________________________________")]
	public bool Pogruzchik;

	[Header(" ____________________________________________________________")]
	public bool Escalator_Controller;

	[Header(" ____________________________________________________________")]
	public bool CascadeTube;

	public int CascadeTube_ID;

	public int CascadeTube_VentilNumber;

	public Cascade_Tube_Puzzle CascadeTubePuzzle;

	public bool NotWork;

	public bool ParentVentil;

	[Header(" ____________________________________________________________")]
	public bool Cascade_Richag;

	[Header(" ____________________________________________________________")]
	public bool MedicDoor_Puzzle;

	public int MedicDoor_ID;

	[Header(" ____________________________________________________________")]
	public bool MedicDoor_Bricket;

	[Header(" ____________________________________________________________")]
	public bool Elevator_Predohr;

	[Header(" ____________________________________________________________")]
	public bool Elevator_Predohr_Shitok;

	[Header(" ____________________________________________________________")]
	public bool Elevator_Podval;

	public int Elevator_Podval_ID;

	[Header(" ____________________________________________________________")]
	public bool Biblioteka_Puzzle;

	public bool Biblioteka_Puzzle_State;

	public Cascade_MetallMan_Puzzle CascadeMetallManPuzzle;

	[Header(" ____________________________________________________________")]
	public bool GraviPuzzle;

	public bool GraviPuzzle_State;

	public Gravi_Puzzle GraviPuzzle_Comp;

	[Header(" SCP Интерактивный блок ____________________________________________________________")]
	public bool SCP_Block;

	[Header(" ____________________________________________________________")]
	public bool SCP_Locker;

	[Header(" ____________________________________________________________")]
	public bool SCP_Light;

	[Header(" ____________________________________________________________")]
	public bool Neuro_Book;

	[Header(" ____________________________________________________________")]
	public bool CrowBar;

	[Header(" ____________________________________________________________")]
	public bool DedMoroz;

	[Header(" ____________________________________________________________")]
	public bool TowerController;

	[Header(" ____________________________________________________________")]
	public bool Car_Toy;

	public bool Car_Toy_State;

	public Car_Toy_Controller Car_Toy_Component = null;

	public int Car_Toy_Kurtka;

	[Header(" ____________________________________________________________")]
	public bool Tros_Kreplenie;

	public bool Start_Scene = false;

	[Header(" ____________________________________________________________")]
	public bool Tool_Perehodnik;

	public bool Tool_Perehodnik_Broken;

	[Header(" ____________________________________________________________")]
	public bool Door_Glazok = false;

	public bool Door_Glazok_State;

	public int Door_Glazok_Try;

	public GameObject[] Door_Glazok_ActionGO;

	private float SoundVolume_Glazok;

	[Header(" ____________________________________________________________")]
	public bool Safe = false;

	public bool Safe_State;

	public Safe_Component SafeComponent;

	[Header(" Exit Press E   ________________________________________________________")]
	public bool ExitPressE = false;

	/// <summary>
	/// Hold-to-exit progress, cleared to zero whenever the use input is released. Update shows it
	/// scaled by 30, so an Exit of 2 displays as a progress value of 60.
	/// </summary>
	public float Exit = 0f;

	private bool AnimatorCamera_Cash;

	[Header(" SOUNDS ____________________________________________________________")]
	public Sound_Of_Technic SoundOfTechnic;

	public AudioSource SoundTake;

	public AudioSource[] Sound;

	public AudioSource Puzzle_Win_Sound;

	public AudioClip[] Sound_Clip;

	[Header("New_Input  ________________________________________________________")]
	private New_Input controlsNew;

	/// <summary>
	/// Picks up the drone: SoundTake is unparented and placed at this object's position before
	/// playing, so the sound no longer follows its former parent's transform. The method then sets
	/// the drone's MaxDistance to 40, calls OffFunc and deactivates the drone object.
	/// </summary>
	public void TakeDron()
	{
		SoundTake.gameObject.transform.parent = null;
		SoundTake.gameObject.transform.position = base.gameObject.transform.position;
		SoundTake.Play();
		Dron_Control.MaxDistance = 40f;
		Do_Controller.OffFunc();
		Dron_Control.gameObject.SetActive(false);
	}

	/// <summary>
	/// Same pickup as TakeDron without the sound and without changing MaxDistance.
	/// </summary>
	public void AutoTakeDron()
	{
		Do_Controller.OffFunc();
		Dron_Control.gameObject.SetActive(false);
	}

	/// <summary>
	/// Records PlayerTarget's current world position as the camera rest pose. The Unity bool
	/// conversion makes this a no-op when PlayerTarget is unassigned or destroyed.
	/// </summary>
	public void SaveCameraTargetPose()
	{
		if ((bool)PlayerTarget)
		{
			CameratargetDefPose = PlayerTarget.position;
		}
	}

	/// <summary>
	/// One-time setup per instance; each block below runs only for the flags set on this object,
	/// and several blocks can run together.
	/// </summary>
	private void Start()
	{
		// Without an InputManager, controlsNew stays null and only the legacy and GamePad_Manager
		// input paths can trigger anything.
		if (InputManager.Instance != null)
		{
			controlsNew = InputManager.Instance.controlsNew;
		}
		// Must run before any camera movement in Update, which lerps PlayerTarget toward this
		// stored pose.
		SaveCameraTargetPose();
		if (Terminal && (bool)TerminalScreen)
		{
			TerminalScreen.SetActive(false);
		}
		// Both setups can run on one instance; when EWM_BaseState and EWM_FirstCut are both set,
		// the default state is applied first and the first-cut state second.
		if (Dorveno_EWM)
		{
			if (EWM_BaseState)
			{
				Dorveno_EWM_Default();
			}
			if (EWM_FirstCut)
			{
				Dorveno_EWM_FirstCut();
			}
		}
		if (Gift)
		{
			ActionGO[2].SetActive(value: false);
			ActionGO[4].SetActive(value: false);
			ActionGO[5].SetActive(value: false);
		}
		if (Puzzle_Sborka)
		{
			// The vertical limit is 60 percent of the base limit, so a PuzzleRaycastTR_Predel of
			// 1.0 gives a PuzzleRaycastTR_PredelY of 0.6.
			PuzzleRaycastTR_PredelY = PuzzleRaycastTR_Predel * 0.6f;
			// The raycast marker and the guide line stay hidden until the puzzle is turned on.
			RaycastTR.gameObject.SetActive(value: false);
			Line_Renderer.enabled = false;
		}
		if (Take_Karburator)
		{
			// The collider on entry 2 starts disabled so that object cannot be interacted with at
			// first.
			ActionGO[2].GetComponent<BoxCollider>().enabled = false;
		}
		if (Wheel_Set)
		{
			Local_HandsAnimator.SetTrigger("Wheel_Set_Ready");
		}
		if (Start_EWM_Translator)
		{
			ActionGO[2].gameObject.SetActive(value: false);
		}
		if (EWM_Translator)
		{
			ActionGO[0].gameObject.SetActive(value: false);
			ActionGO[1].gameObject.SetActive(value: false);
			ActionGO[2].gameObject.SetActive(value: false);
		}
		if (Plita)
		{
			// sharedMaterial is the material shared by every renderer that uses it, so setting
			// _Rainy to zero here changes all of them, not just this one.
			ActionGO[1].GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Rainy", 0f);
		}
		if (Flashlight)
		{
			StartCoroutine(SetPhonarState());
		}
		if (Obogrevatel)
		{
			GetComponent<Obogrevatel>().ObogrevMat.SetFloat("_GlowPower", 0f);
		}
		if (Terminal)
		{
			// A terminal that does not need a condensator is powered on immediately; the others
			// stay off.
			if (!Terminal_NeedCondens)
			{
				Terminal_PowerOn();
			}
			if (Terminal_FabricLocators)
			{
				// Setting the emission to black turns off the glow of this material for every
				// object that uses it.
				Book_GUI_Mat.SetColor("_EmissionColor", Color.black);
			}
		}
		if (GunPatron || UziPatron || Eat || Condens_Battery || Medic_Shpritz || Details_Base || Himoz)
		{
			Simple_Prop = true;
		}
	}

	/// <summary>
	/// Runs every frame. The profiler shortcut and the last two steps ignore Control; everything
	/// else is gated by it.
	/// </summary>
	private void Update()
	{
		// A profiler key, accepted only while the profiler menu object is active, acts as a
		// shortcut that completes this object's puzzle. Each reference in the chain is checked
		// before activeSelf, so a missing menu simply skips the block.
		if ((bool)Player_Controller && Input.GetKeyDown(Player_Controller.Profiler_VinPuzzle) && (bool)Player_Controller.Menu_Script && (bool)Player_Controller.Menu_Script.ProfilerGO && Player_Controller.Menu_Script.ProfilerGO.activeSelf)
		{
			if (Puzzle_Sborka && Puzzle_Sborka_On)
			{
				// Puzzle_Fin_Variant picks the completion routine: 0 runs the generic finish, 1
				// runs the car finish, and any other value does nothing.
				if (Puzzle_Fin_Variant == 0)
				{
					StartCoroutine(Puzzle_Done_Func());
				}
				if (Puzzle_Fin_Variant == 1)
				{
					StartCoroutine(Puzzle_Done_Func_Car());
				}
			}
			if (NivaKapot)
			{
				ActionGO[2].GetComponent<BoxCollider>().enabled = true;
				ActionGO[0].GetComponent<Animator>().SetTrigger("NivaKapot_Close");
			}
			if (Cascade_Richag && (bool)CascadeTubePuzzle)
			{
				// VentilDone is called only when the puzzle's second object is active, but
				// EnergyOn is called in both cases.
				if (CascadeTubePuzzle._GO[1].activeSelf)
				{
					CascadeTubePuzzle.VentilDone();
				}
				CascadeTubePuzzle.EnergyOn();
			}
		}
		if (Control)
		{
			// The target is pulled toward its rest pose by a factor of deltaTime times 5 each
			// frame, then pushed by the mouse, so it springs back once the mouse stops. At 60 fps
			// the factor is about 0.083, closing roughly 8 percent of the gap per frame.
			if (CanCameraMov && (Terminal || Dorveno_EWM || LebedkaPuzzle))
			{
				PlayerTarget.position = Vector3.Lerp(PlayerTarget.position, CameratargetDefPose, Time.deltaTime * 5f);
				Update_Mouse();
				if (!LebedkaPuzzle)
				{
					// Offsets are taken in CameraPose space so they follow the camera's
					// orientation. Subtracting the left direction moves the target right for a
					// positive mouse X.
					PlayerTarget.position -= Do_Controller.Player_Controller.CameraPose.TransformDirection(Vector3.left) * Mouse_X_mouse * 0.0001f * CanCameraMovSpeed;
					PlayerTarget.position += Do_Controller.Player_Controller.CameraPose.TransformDirection(Vector3.up) * Mouse_Y_mouse * 0.0001f * CanCameraMovSpeed;
				}
				if (LebedkaPuzzle)
				{
					// The winch puzzle uses an offset 300 times larger (0.03 against 0.0001) but
					// applies it through a slow lerp of deltaTime times 0.1, so the view drifts
					// smoothly instead of jumping.
					PlayerTarget_Cash = PlayerTarget.position;
					PlayerTarget_Cash -= Do_Controller.Player_Controller.CameraPose.TransformDirection(Vector3.left) * Mouse_X_mouse * 0.03f * CanCameraMovSpeed;
					PlayerTarget_Cash += Do_Controller.Player_Controller.CameraPose.TransformDirection(Vector3.up) * Mouse_Y_mouse * 0.03f * CanCameraMovSpeed;
					PlayerTarget.position = Vector3.Lerp(PlayerTarget.position, PlayerTarget_Cash, Time.deltaTime * 0.1f);
				}
			}
			// The assembly puzzle refreshes mouse input and its own per-frame state before reading
			// the click, so DetailPuzzle_Func acts on the current frame's selection.
			if (Puzzle_Sborka && Puzzle_Sborka_On)
			{
				Update_Mouse();
				Puzzle_Sborka_Update();
				if (!KeyManager.NewGamepadInput)
				{
					// The legacy path uses down events, so holding the key or mouse button
					// triggers only once.
					if (Input.GetButtonDown(KeyManager.Enter) || Input.GetKeyDown(KeyManager.EnterKey) || Input.GetKeyDown(KeyManager.LeftMouse))
					{
						DetailPuzzle_Func();
					}
				}
				else
				{
					if (Input.GetKeyDown(KeyManager.EnterKey) || Input.GetKeyDown(KeyManager.LeftMouse))
					{
						DetailPuzzle_Func();
					}
					// The gamepad button is read as a level; the UseButtonState check below turns
					// it into a single press.
					if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))
					{
						if (!UseButtonState)
						{
							DetailPuzzle_Func();
						}
						UseButtonState = true;
					}
					else
					{
						UseButtonState = false;
					}
				}
			}
			// General use input: a key or button going down calls Use_Func once. With the gamepad
			// enabled, the Enter key is still read through GetKeyDown alongside the controller.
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
			// Hold-to-exit: Exit_Func is called on every frame the use input is held, and a
			// release clears Exit. The same first frame of a press can therefore reach both
			// Use_Func above and Exit_Func here.
			if (ExitPressE)
			{
				// The progress bar is driven only while one of these interactive modes is active,
				// so other objects with ExitPressE do not overwrite it.
				if (Book || (Terminal && CanTerminalControl) || Dorveno_EWM || Puzzle_Sborka || Photo || Game35MM || LebedkaPuzzle || Kachalka_State || EWM_Translator_State || RAN_Terminal_State || Safe_State || Door_Glazok_State || Velobike_Rul_On || Car_Toy_State || Biblioteka_Puzzle_State || Plotina_Ventil_On || GraviPuzzle_State || SlotmashineState || Mina_Lipuchka_On || Obogrevatel_State || MetallBox_Puzzle_State)
				{
					Do_Controller.Player_Controller.ShkalaProgress = Exit * 30f;
				}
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
					// Exit is cleared once, on the first frame the gamepad or new-input button is
					// seen released; UseButtonUpState blocks repeats until the next press.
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
					// The keyboard release clears Exit on its own, since the check above covers
					// only the controller.
					if (Input.GetKeyUp(KeyManager.EnterKey))
					{
						Exit = 0f;
					}
					// Any held source, whether gamepad, new-input action or Enter key, keeps
					// calling Exit_Func.
					if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()) || Input.GetKey(KeyManager.EnterKey))
					{
						Exit_Func();
					}
				}
			}
		}
		// After the rocking-chair cut, the field of view widens by 1.8 per second until it passes
		// 60. Because the check comes before the addition, it can end slightly above 60, for
		// example 59.99 plus one frame's 0.03.
		if (Kachalka_Cut && Kachalka_FOV && (bool)Do_Controller && Do_Controller.Player_Controller.FOV_Ref <= 60f)
		{
			Do_Controller.Player_Controller.FOV_Ref += Time.deltaTime * 1.8f;
		}
		// Runs every frame, even when Control is false, so condensator drain continues while the
		// player is not interacting with this object.
		Check_CondensatorPower_Rashod();
	}
}
