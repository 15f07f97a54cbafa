/*
 * Sets up the player object's references and starting state, and handles a few standalone actions:
 * moving the audio listener, briefly muting sounds, car crash damage and subtitle colours. Awake
 * runs first and disables the audio listener, zeroes the global start-screen shader value and
 * hides the heal indicator. OnEnable then starts a delayed coroutine that allows sounds and may
 * show that indicator again. Start caches camera, hand and other positions, hides the interaction
 * GUI blocks, detaches several objects to the scene root and finally starts a coroutine that
 * raises the start-screen value to 1. CanSoundPlay is the flag that both the enable coroutine and
 * FastSound_Off toggle, and Listener_GoAway must run before Listener_GoHome because the latter
 * restores the position the former cached.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class PlayerController : MonoBehaviour
{

	public bool Debug_Jump;
	public bool SmallGodMode;
	
	/// <summary>
	/// Set true by CanSoundOn after each enable; FastSound_Off clears it for a short wait and then
	/// sets it back to true.
	/// </summary>
	public bool CanSoundPlay;

	public bool CutScenePlayer;

	bool isReflectSurface;

	private bool gunPricelSet;
	private bool uziPricelSet;
	
	public bool JumpButtonState;
	public bool RunButtonState;
	public bool UseButtonState;


	public int Player_ID;
	public int Kurtka_Kofta_ID;

	public GameObject Hands_Kurtka;
	public GameObject Hands_Kofta;
	public GameObject[] Hands_Kofta_Nogty;

	public bool Flashback;

	public TakeItem TakeItem_BookComponent;

	public bool _CarSurface;

	public GameObject Hands_Killer;
	public GameObject Hands_KurtkaDorveno;
	
	/// <summary>
	/// Scratch values for CarDamage on the DifID 1 path: the health that should remain, floored at
	/// 5, and the damage derived from it.
	/// </summary>
	float Life_Cash_CarDamage;
	float CarDamage_Fin;


	public GameObject Rigid_Stend;

	[Header("  System ________________________________________________________")]
	public bool GodMode;


	Coroutine DetailCoroutine;


	public KeyCode Profiler_VinPuzzle;


	public Player_Sound_Controller Player_SoundController;
	public Key_Manager KeyManager;
	public LoaderScript Loader_Script;
	public ButtonsController Buttons_Controller;
	public MenuScriptMain Menu_Script;
	public Layer_Culling LayerCulling;
	public bool LayerCulling_Change;
	public Clear_Mesh ClearMesh;
	public bool MenuPause;
	public Transform PlayerSelf_TR;
	public Transform PlayerCamera_TR;
	public Camera PlayerCamera;
	public Camera_Noise CameraNoise;
	public FXAAEffect FXAA_Effect;

	public FreeCameraController NoclipCamera;

	public AudioListener Audio_Listener;
	public AudioLowPassFilter Audio_Listener_LowPass;
	public bool AudioLowPass_Mode;
	public PlayerController Player_Controller;
	public Inventar_Controller InventarController;
	public MouseLook_New MouseLook;
	Vector3 MouseLook_Camera_Cash;
	float MouseLook_Camera_X_Lerp;
	public Subtitles_Interface SubtitlesInterface;
	public GameObject PostProcessControllerAnim;
	public MonoBehaviour PostProcessControllerAnim_Comp;
	public SubText_Controller SubTextController;
	public GameObject SubtitlesBaseGO;
	public CutScene_Controller CutSceneController;
	public GunController Gun_Controller;
	public Vibro_Gamepad_Manager Vibro_Gamepad;
	public Damage_Controller DamageController;
	public MonoBehaviour SunShaft_Comp;
	public Transform[] TargetBeforePlayer;
	public int StepCategory_Fact;
	public bool SpiderOtvlekanie_Mode;
	public Shadow_Resolution _ShadowRes;
	int currentQuality;

	[Header(" GoParentNull ________________________________________________________")]
	public Transform[] GoParentNull;

	[Header(" Components ________________________________________________________")]
	public ToolAction Tool_Action;
	public TakeItem Take_Item;


	[Header("  Camera Layers ________________________________________________________")]
	public LayerMask Camera_Layer_NoPlayer;
	LayerMask CashCamera_Layers;

	bool GroundContact;
	bool GroundContact_Jump;
	float GroundContact_Timer;

	public float FlyTime;
	public float VerticalSpeed;


	public Text FallPower_Marker;
	/// <summary>
	/// Cached in Start from FallPower_Marker, so FallPower_Marker must be assigned in the scene or
	/// Start throws on that line.
	/// </summary>
	GameObject FallPower_Marker_GO;

	float FootHitDist;

	public bool Player_Reflect;
	Vector3 Player_Reflect_Vector;
	Vector3 Player_Reflect_VectorFin;
	

	float TimerReflective;

	public bool _DronPush;
	public bool JumpState_forBot;

	[Header("  Obogrev ________________________________________________________")]
	public bool Obogrev;

	public bool Zahvat;
	public float Zahvat_Shkala; //процесс зажатия кнопки
	public Buratino_Controller BuratinoController;
	public bool ZahvatStart;
	public int Zahvat_ItemCash;

	public bool Back_Push_State;
	float Back_Push_Power;
	int PushRigid;

	Rigid_Push RigidPush;

	Vector3 _force ;

	public bool GorkaState;
	float ForwWalkLerp;
	float RightLeftWalkLerp;

	public float ForwWalk;
	float ForwWalkCash;

	public float RightLeftWalk;
	float RightLeftWalkCash;
 	float BokovayaSpeed;

	public CharacterController controller;
	public GameObject CapsuleGO;
	float GamepasAxisX;
	float GamepasAxisY;
	public float AxisPredel;

	public bool CanRun;
	public bool RunState;
	float StayTimer;


	[Header("ToolIdle_New  ________________________________________________________")]
    public bool ToolIdle_Uni3;
	float ToolIdle_Uni3_Blend;
	int ToolIdle_Uni3_Timer;


	[Header("Sit  ________________________________________________________")]

	public float PersHeightRef_Tool;
	public bool SitState;
	bool SitStateCheck;
    public Transform CameraPoseRay;
	public Transform CameraPose;
	Vector3 CameraPoseVect ;
	/// <summary>
	/// Captured once in Start from CameraPose's local Y, together with startCamPos, camPos, newPos
	/// and CameraPoseVect.y, so all of them begin at the same camera height.
	/// </summary>
	float CameraPoseYRef ;
	float SitLevel ;

	public bool CanUp;
	public bool FootFly;


	/// <summary>
	/// The controller height as it was when Start ran, kept separately from PersHeightRef_Tool,
	/// which adds skin width and a margin on top.
	/// </summary>
	float PersHeightRef;

	public Transform WaterSplashPoint;
	public Transform FootPoint;
	public Transform FootPoint_Down;

	RaycastHit hit;
	RaycastHit hitFoot;
	public LayerMask SitlayerMask;
	public LayerMask FootlayerMask;

	public Transform TargetRaycast;



	float CameraYPose ;
	float camPos;
	float startCamPos;
	float newPos;
	float yVelocity;

	public Transform PlayerCamera_Root;
	Vector3 PlayerCamera_RootCash;


	[Header("In Car  ________________________________________________________")]
	public bool InCar;
	public bool UnderObstacleTrigger;
	public float UnderObstacleTrigger_Distance;
	public int UnderObstacle_Big;

	public GameObject CarCollider;
	public Material CarGlass_Material;
	float CarGlass_Dam;
	int CarGlass_Dam_Random;

	[Header("In Boat  ________________________________________________________")]
	public bool InBoat;

	[Header("High_Sound  ________________________________________________________")]
	
	public bool High_Sound;
	public Vector3 High_Sound_Pose;

	[Header("GunTargetenMode  ________________________________________________________")]
	public float GunTarget_OffsY;

	public GameObject InventoryFog;
	public float Camera_Dist_2Var;
	public GameObject FOV_Blur;
	public bool HardFov;





	[Header("Fallen (под кроватью)  ________________________________________________________")]

	public bool FallState;
	float PlayerSitLevel;
	public float PlayerSitLevelRef;


	[Space(30)]
	[Header("Camera Control (Можем управлять персом или он смотрит на таргет) _____________________ ")]
	public Transform PlayerTR;
	public bool CameraControl;
	public Transform CameraTarget;
	
	public bool CameraAutotarget;
	public Transform CameraAutotarget_Target;
	
	public bool PlayerPoseControl; //контроль по X
	public bool PlayerPose_Y_Control; //контроль по Y
	public Transform PlayerPoseTarget;
	public float Player_Y_Cash;

	[Header("Hands Flex   ________________________________________________________")]

	
	public float FactPlayerSpeed;
	float FactPlayerSpeedLerp;

	float Speed_ForJump_First;
	public float Speed_ForJump;

	float safeDeltaTime;
	float lastY;






	/// <summary>
	/// Resting local positions of FlexHands and PhonarTargetGO, recorded once in Start before
	/// anything has moved them.
	/// </summary>
	Vector3 def;
	Vector3 defTar;

	public Transform PhonarMesh;
	public Transform ParentHands_0;
	public Transform FlexHands;
	[HideInInspector]
	public Vector3 HandRotate_BoneCash;
	public Transform HandRotate_Bone;
	public Transform HandRotate_BoneLokot;
	public Transform HandRotate_Bone_Killer;
	public Transform HandRotate_BoneLokot_Killer;
	/// <summary>
	/// Local position of HandRotate_BoneLokot_Killer as taken in Start.
	/// </summary>
	Vector3 HandRotate_BoneLokot_Killer_CashPose;

	float DronHandsSpeedMouse;
	float DronHandsSpeedGamepad;

	/// <summary>
	/// Local Euler angles of FlexHands as they were at Start.
	/// </summary>
	Vector3 HandsRotateCash;
	Vector3 HandsRotateCash2;

	public bool StairsSpeedCanNull;

	public bool StairsCanMov;
	public float StairsVector;

	Vector3 HandRotateCash;
	float ler;
	float lerFin;
	float lerFin2;
	float ler_Hor;
	float ler_HorFin;
	float ler_HorFin2;

	public bool HandZapastye_Flex_On;
	public Transform HandZapastye_Flex;
	public Vector3 HandZapastye_Flex_Cash;


	public float camFlex;
	public float camFlex2;
	public float BobLevel;

	public Transform PhotoHand_Bone;
	public Transform PhotoHand_Bone_Killer;
	float Hand_PhotoRot;
	float Hand_PhotoRot_Lerp;

	[Header("HandsPregrada   ________________________________________________________")]

	public float HandsPregradaOffset;

	public bool HandsPregrada;
	public bool HandsPregrada_Block;
	public float HandsPregradaLong;
	RaycastHit hitHandsPregrada ;
	RaycastHit hitToolPregrada ;
	public LayerMask HandsPregradalayerMask;

	float ToolOffset;
	public bool ToolPregradaRight; //Если мы по какой то причине имеем поворот камеры в сторону и предмет на право

	[Header("Phonar Flex   ________________________________________________________")]
	public Transform FlexPhonar;
	public float FlexPhonarOffset;

	Vector3 FlexPhonarCash;

	public Transform PhonarTargetGO;
	float distFlex;


	/// <summary>
	/// Points at a helper object that Start creates at runtime with no parent, so it does not
	/// follow the player's transform.
	/// </summary>
	Transform FlexVector3;

	public float factorX;
	public float factorY;
	float factorX0;
	float factorY0;
	float factorX0_DetectorLerp;

	float factorXTar;
	float factorYTar;
	Vector3 Final;
	Vector3 FinalTar;


	[Header("Animations   ________________________________________________________")]

	public Transform HandsAnimatorTR;
	public Animator HandsAnimator;
	public int AttackAnimID;
	public float AttackVector;
	int AttackAnimIDCash;
	public Animator CameraAnimator;
	public Animator AnimatorCamera;
	public Animator GlobalCameraAnimator;
	public Animator HandsKillerAnimator;
	public Transform HandsKillerAnimatorTR;
	public Animator HandsGlobalAnim;

	[Header("Richag Hand Rotate   ________________________________________________________")]

	public Transform RotateRichag;
	Vector3 RotateRichagCash;
	public float RichagLimit;
	float RichagLimitLerp;
	public bool Shitok_Richag_On;
	public float HandRotateTimer;

	[Header("Look Do   ________________________________________________________")]
	public float DoLong;
	RaycastHit hitDo;
	RaycastHit hitDo_Snow;
    RaycastHit hitAutotarget ;

   public Vector3 Look_ToTarget_TR;

	public LayerMask DolayerMask;
	public LayerMask DolayerMask_Reserve;
	public GameObject DoLookGO;

	public DoController DoControllerGO;
	public DoController DoControllerGOCash;



	float cam_Uzi_Shoot;
	float cam_Uzi_Shoot_Ref;
	public float Attack_Press;
	float Attack_Press_Lerp;

	public bool PhysicGO_Magnet;

	public Transform PhysicGO_Target;
	public Transform PhysicGO_TargetLerp;
	public Rigidbody PhysicGO_TargetRB;
	public Transform PhysicGO_Target_small;
	public Transform PhysicGO_Target_big;
	public Transform PhysicGO_Target_small_Piramid;
	public Rigidbody PhysicGO_RB;
    float AngularDrag;
	float RigidGO_Dist;
	Rigidbody PhysicGO_RB_CashForShoot;
	Vector3 directionLerp;

	float distSpeedMagnet;

	Vector3 RigidForceVector;

	public float xMouseLerp;
	public float yMouseLerp;
	public GameObject SphereRigidForMagnet;
	public bool TankEsh;

	float Walk_Speed_Base_Reserve;
	float RigidMagnetSpeed;

	
	[Header("GUI   ________________________________________________________")]

	public GameObject GUI_All_GO;
	/// <summary>
	/// Both are read from GUI_All_GO in Start after that object is moved to the scene root; each
	/// stays null if its component is missing.
	/// </summary>
	Canvas GUI_All_Canvas;
	CanvasGroup GUI_All_CanvasGroup;
	public GameObject BloodScreen;
    public Image BloodScreen_Image;
	public GameObject VignetScreen;
	public Animator VignetScreenAnim;
	public GameObject[] GUI_Blocks;



	[Header("Screens   ________________________________________________________")]
	public Image BlackScreen_Sleep;

	public Animator ScreensFX_Anim;
	public Text[] None;



	[Header("кнопки инвентаря__________ ")]
	public Text E_Button_Invent;
	public Image E_Button_Invent_Image;
	public Text ItemNull_Invent;
	public Image ItemNull_Invent_Image;

	[Header("кнопка скипнуть кат сцену_________ ")]
	public GameObject SKIP_Button_Block;

	public Text SKIP_Button_Text;
	public Image SKIP_Button_Image;
	public Canvas SKIP_Canvas;

	public Text SKIP_Button_Text_Descript;
	public GameObject Bonus_Anim;
	public Text Bonus_Anim_Text;

	[Header("иконка сохранения_________ ")]
	public Canvas SaveIcon;
	public Image SaveIcon_Sprite;



	[Header("кнопка действие__________ ")]
	public GameObject E_Button_Block;

	public Text E_Button_Text;
	public Image E_Button_Image;
	public Text E_Button_Text_Descript;
	string E_Button_Text_Str;

	public RectTransform E_Button_Shkala;
	public float ShkalaProgress;
	Vector3 ShkalaCash;
	Vector2 ShkalaRectCash;


	[Header("Иконки сейфа__________ ")]
	public GameObject SafeBlock ;
	public GameObject[] SafeBlock_Points;





	[Header("движение стиком - рычаг__________ ")]
	public GameObject ShkalaQTE_Block;
	public Text ShkalaQTE_Text_Descript;

	public RectTransform ShkalaQTERect;
	public float ShkalaQTEProgress;
	public Image ShkalaQTE_Button_Image;
	Vector3 ShkalaQTECash;
	Vector2 ShkalaQTERectCash;


	[Header("вращение стиком__________ ")]
	public GameObject QTERotationGUI;
	public GameObject QTERotationGUI_Center;
	public GameObject QTERotationGUI_LR;
	public GameObject QTERotationGUI_RotThree;

	public GameObject QTERotation;
	public QTE_Rotation QTERotationComp;


	[Header("Выделение ")]
	public GameObject SelectBlock;

	public Image Select_Button_Image;
	public Text Select_Button_Text_Descript;
	public Text Select_Button_Text;
	string Select_Button_L;
	string Select_Button_R;
	string Select_Button_L_2;
	string Select_Button_R_2;

	string Select_Button_Text_Str;

	[Header("Показываем предмет__________ ")]

	public GameObject IconItem;
	public Text IconItem_BulletText;
	public Text IconItem_Text;
	public Image IconItem_Image;

	public bool ShowPatronText;
	public int ShowPatron_Int;

	public Text Bullet_GUI;
	public GameObject Bullet_GUI_GO;



	[Header("Photomode Warning__________ ")]

	public Text PhotomodeWarning;


	[Header("Вращать ")]
	public GameObject RotBlock;

	public Image Rot_Button_Image;
	public Text Rot_Button_Text_Descript;
	public Text Rot_Button_Text;
	string Rot_Button_L;
	string Rot_Button_R;
	string Rot_Button_L_2;
	string Rot_Button_R_2;

	string Rot_Button_Text_Str;
	/// <summary>
	/// Local position of RotBlock recorded in Start.
	/// </summary>
	public Vector3 RotBlockCash;

	[Header("Дейсвте кнопокой Атака ")]
	public GameObject ActFireBlock;

	public Image ActFire_Button_Image;
	public Text ActFire_Button_Text_Descript;
	public Text ActFire_Button_Text;
	string ActFire_Button_L;
	string ActFire_Button_R;
	string ActFire_Button_L_2;
	string ActFire_Button_R_2;

	string ActFire_Button_Text_Str;

	public GameObject MouseButton_Left;

	public GameObject Mouse_LR;
	public GameObject Mouse_L;
	public GameObject Mouse_R;
	public GameObject MouseRot_LR;
	public GameObject MouseRot_LR2;

	public GameObject Mouse_Down;
	public GameObject Mouse_L_Or_R;

	public Sprite Mouse_LR_L;
	public Sprite Mouse_LR_R;



	[Header("Снежок")]
	public GameObject Snow_GUI;
	public Image Snow_GUI_Image;



	[Header("Перезапуск уровня")]
	public GameObject Restart_Game_Menu;
	public Image RestartGlow;
	public Text Restart_Button_Text;
	public Image Restart_Button_Image;
	public Text SignalLost;
	public Text ReloadLastFile;





	[Header("Центральная точка ")]

	public Image CentralPoint;
	public Color CentralPoint_colorOn;
	public Color CentralPoint_colorOff;
	public Sprite Point_On;
	public Sprite Point_Off;

	[Header("описание для верстака")]
	public GameObject Verstak_Descript;
	public GameObject Verstak_Descript_Detail;
	public GameObject Verstak_Descript_Himoz;
	public GameObject Need_Detail_TextGO;
	public Text Need_Detail_Text;
	public GameObject NetMesta;
	public GameObject Need_Himoz_TextGO;
	public Text Need_Himoz_Text;
	public GameObject Verstak_Craft_GO;
	public RectTransform Verstak_Craft_Shkala;
	Vector2 Verstak_Craft_Shkala_Cash;
	public Text Craft_Text;
	public GameObject[] Verstak_Craft_Done;





	[Header("Kashel  _________________________________ ")]
	public bool CanKashel;

	[Header("Effects   _________________________________ ")]
	public VolumetricLightRenderer VolumeLightEffect;
	public ParticleSystem BloodEffect_Part;
	public ParticleSystem Glitch_Effect_Part;
	public ParticleSystem SnowEffect_Part;
	public ParticleSystem Radiation_Part;
	public GameObject DamageScreen;
	public Material DamageScreenMaterial;
	public Snow_Connector_Particle SnowConnector_Component;
	public GlobalFogExtended Global_FogExtended;
	public Pixelation_Glitch PixelationGlitch;
	public bool PixelationGlitch_Hard;
	int Pixelation_Glitch_Int;
	public Color Blood_Lite ;
	public Color Blood_Hard ;
	public ContrastEnhance_CS ContrastEnhance;
	public GameObject WaterBlur;
	public MonoBehaviour Motion_Blur;
	public MonoBehaviour SSAO_Tonk;
	public ContrastEnhance_VHS VHS_Effect_New;
	public Broken_Glass BrokenGlass;
	public FastFogBlur Fast_Fog_Blur;
	public Dinamic_Fog DinamicFog;
	public MonoBehaviour ScatteringFog;
	public MonoBehaviour ScatteringFogBlur;
	public TrailRenderer PlayerTrail;
	public GameObject BloodDecal;
	public Material ConturMaterial;
	public int ThirdUpdates;
	public Material HandsMaterial;


	[Header("   Vizibled_________________________________ ")]
	public bool Can_LightAnalize;
	Color Light_Probe_Color;
	public float Light_Probe_Power;
	public float Light_Forward;
	public bool InLight_Trigger;
	public Material HandMaterial;

	[Header(" SOUNDS  ")]

	public Terrain_Texture_Detect[] Terrain_TextureDetect;

	private int Uzi_GunSound_ID;
	public AudioSource Shoot_GunSound;
	public AudioSource Shoot_GunSound2;

	bool Shoot_GunSoundVar;
	public AudioSource[] Uzi_GunSound;
	private int Uzi_ShootSound_ID;
	public AudioClip[] Uzi_ShootSound;
	public AudioSource SoundAct_Universal;
	public AudioClip[] SoundGlitch;
	private int SoundGlitch_ID;
	public int ToolAct_ID;

	/// <summary>
	/// Holds the listener's local position while Listener_GoAway has it parked far away; it is the
	/// default zero vector until the first GoAway call.
	/// </summary>
	Vector3 ListenerPoseCash;

	float RoomSize;
	float RoomSize_Dist;

	[Header(" ____________ ")]
	public Sound_Steps_Script SoundStepsScript;


	[Header(" Photomode____________ ")]
    public GameObject DorvenoMind_GO;
	public DOF_Unity4 DOF;
	public Photomode_Saturate PhotomodeSaturate;
    public bool Photomode_Mode;
	public FoggyBlurImageEffect FoggyBlurEffect;
	public Mouse_look_Limited MouselookLimited;

	[Header("New_Input  ________________________________________________________")]
	private New_Input controlsNew;

	/// <summary>
	/// Runs before OnEnable and Start. The listener turned off here is re-enabled only by
	/// Listener_GoAway in this code, and the heal indicator hidden here is shown again only by
	/// CanSoundOn.
	/// </summary>
	void Awake()
	{
		// The guard means a missing InputManager leaves controlsNew null instead of throwing here.
		if (InputManager.Instance != null)
		{
		    controlsNew = InputManager.Instance.controlsNew;
		}


        // Zeroed here and again in Start; BlackStartScreen later sets it to 1.
        Shader.SetGlobalFloat("_BlackStartScreen_Glob", 0);

        Audio_Listener.enabled = false;

        // Both contour material properties start at 1 each time this component wakes.
        ConturMaterial.SetFloat("_NoiseLevel", 1);
		ConturMaterial.SetFloat("_Level_Photomode", 1);

        InventarController.HealAdd_Dinamic.SetActive(false);
        InventarController.HealAdd_Anim.enabled = false;

    }


    /// <summary>
    /// Parks the listener far away instead of disabling it. The current local position is cached,
    /// the object moves to (9000, 9000, 9000) in local space, and then the listener is enabled.
    /// </summary>
    public void Listener_GoAway()
    {

        ListenerPoseCash = Audio_Listener.gameObject.transform.localPosition;
        Audio_Listener.gameObject.transform.localPosition = new Vector3(9000, 9000, 9000);
        Audio_Listener.enabled = true;

    }
    /// <summary>
    /// Undoes Listener_GoAway by restoring the cached local position and zeroing the local
    /// rotation. Called without a prior GoAway, it moves the listener to local zero. It leaves the
    /// enabled state as it was.
    /// </summary>
    public void Listener_GoHome()
    {

        Audio_Listener.gameObject.transform.localPosition = ListenerPoseCash;
		Listener_RotatDefault();

    }

	/// <summary>
	/// Resets only the local rotation, so any rotation of the parent still applies to the listener.
	/// </summary>
	public void Listener_RotatDefault()
	{
        Audio_Listener.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);

	} 

	/// <summary>
	/// Runs on every enable, so each re-enable starts another CanSoundOn. CanSoundPlay is not
	/// cleared here and keeps its previous value until that coroutine finishes.
	/// </summary>
	void OnEnable()
	{
	
		StartCoroutine(CanSoundOn());
			

	}



	/// <summary>
	/// After yielding wfs_2 it allows sounds. It re-shows the heal indicator that Awake hid only
	/// for Player_ID 0 with Kurtka_Kofta_ID 0 outside Flashback; every other combination leaves it
	/// hidden.
	/// </summary>
	IEnumerator CanSoundOn()
	{

		yield return wfs_2;
		CanSoundPlay = true;
		if (Player_ID == 0 && Kurtka_Kofta_ID == 0 && !Flashback)
        {
			
            InventarController.HealAdd_Dinamic.SetActive(true);

        }

	}

	/// <summary>
	/// Turns sound-gated logic off for the span of wfs_1. Overlapping calls do not extend the
	/// silence: if two calls are half a wait apart, the first coroutine sets the flag true at the
	/// end of its own wait, and the second only sets it true again later.
	/// </summary>
	public void FastSound_Off()
    {
        StartCoroutine(FastSound_Off_Corut());

    }



    IEnumerator FastSound_Off_Corut()
    {

        CanSoundPlay = false;
        yield return wfs_1;
        CanSoundPlay = true;

    }



	/// <summary>
	/// Runs after Awake and the first OnEnable, so the wait in CanSoundOn is already under way when
	/// Start begins.
	/// </summary>
	void Start()
	{


		// Replaces whatever the inspector held for BloodScreen_Image with the Image found on
		// BloodScreen.
		BloodScreen_Image = BloodScreen.GetComponent<Image>();
		PlayerSelf_TR = gameObject.transform;
		Shader.SetGlobalFloat("_BlackStartScreen_Glob", 0);

		lastY = transform.position.y;


		FactPlayerSpeed = 0;



		PersHeightRef_Tool = controller.height + controller.skinWidth + 0.05f;
		startCamPos = CameraPose.localPosition.y;
		camPos = startCamPos;
		newPos = CameraPose.localPosition.y;
		CameraPoseVect.y = newPos;
		CameraPoseYRef = CameraPose.localPosition.y;


		PersHeightRef = controller.height;


		
        def = FlexHands.localPosition;
        defTar = PhonarTargetGO.localPosition;
		CapsuleGO.SetActive(false);
		HandsRotateCash = FlexHands.localEulerAngles;

		// The action prompt, the snow GUI via SnowOff, the QTE scale, and the selection, rotation
		// and attack-action blocks all start hidden.
		E_Button_Block.SetActive(false);
		SnowOff();
		ShkalaQTE_Block.SetActive(false);
		SelectBlock.SetActive(false);
		RotBlock.SetActive(false);
		ActFireBlock.SetActive(false);
		
		// Detached to the scene root and reset to the world origin with zero rotation, so it no
		// longer moves with the player. Its two marker objects are detached as well; assigning a
		// null parent keeps their current world pose.
		QTERotation.transform.parent = null;
		
		QTERotation.transform.position = new Vector3(0f,0f,0f);
		QTERotation.transform.eulerAngles = new Vector3(0f,0f,0f);
		
		QTERotationComp.MarkerRotation.transform.parent = null;
		QTERotationComp.MarkerRotationFin.transform.parent = null;
		

		HandRotate_BoneLokot_Killer_CashPose = HandRotate_BoneLokot_Killer.localPosition;


		// Moved to the scene root before its Canvas and CanvasGroup are read.
		GUI_All_GO.transform.SetParent(null);
		GUI_All_Canvas = GUI_All_GO.GetComponent<Canvas>();
		GUI_All_CanvasGroup = GUI_All_GO.GetComponent<CanvasGroup>();

		Hands_Killer.SetActive(false);
		
		// Only ID 0 hides the alternate hands and their nail objects; any other ID leaves them as
		// they are set in the scene.
		if(Kurtka_Kofta_ID == 0)
		{
			Hands_Kofta.SetActive(false);
			Hands_Kofta_Nogty_Off();
		}


		
		Hands_Layer_Player();

		GameObject _FlexVector3 = new GameObject("FlexVector3_Player");
		FlexVector3 = _FlexVector3.transform;
		FlexVector3.parent = null;

		// Glass damage on the car glass material is reset to 0 at start.
		CarGlass_Material.SetFloat("_GlassDamage", 0);
		RotBlockCash = RotBlock.gameObject.transform.localPosition;

		// GoParentNull needs at least one entry. Only the first entry is detached and parked at
		// (-600, -600, -600), and the rest stay where they are.
		GoParentNull[0].parent = null;
		GoParentNull[0].position = new Vector3(-600,-600,-600);


		

		Bullet_GUI_Off();

		// These capacity limits are fixed here and overwrite any values the fields held before
		// Start.
		Battery_Max = 7;
		Det_Max = 17;
		MedicShpric_Max = 7;
		Himoz_Max = 7;
		Eat_Max = 7;

		FallPower_Marker_GO = FallPower_Marker.gameObject;
		
		// Raises the start-screen shader value only after the wfs_06 wait; until then the zero set
		// above stays in effect.
		StartCoroutine(BlackStartScreen());

	}




	IEnumerator BlackStartScreen()
	{

		yield return wfs_06;
		Shader.SetGlobalFloat("_BlackStartScreen_Glob", 1);

	}

	/// <summary>
	/// Applies crash damage only while InCar and not dead. For DifID 1 it passes Heal minus the
	/// health to keep, where that health is Heal minus the power, floored at 5. Heal 30 with power
	/// 40 keeps 5 and passes 25; Heal 30 with power 10 keeps 20 and passes 10. DifID 2 passes 1.2
	/// times the power, so 10 becomes 12. With any other DifID, or with no CutSceneController, no
	/// damage is passed, yet scream ID 3 still plays.
	/// </summary>
	public void CarDamage(float _PowerDamage)
	{

		if (InCar && DamageController.Dead == false)
		{

			// Unity's implicit bool check also treats a destroyed controller as absent.
			if (CutSceneController)
			{
				if (CutSceneController.DifID == 1)
				{

					Life_Cash_CarDamage = InventarController.Heal - _PowerDamage;
					
					// When Heal is already at or below 5, the floor exceeds it and the passed
					// value is zero or negative; Heal 3 gives 3 - 5 = -2.
					if (Life_Cash_CarDamage <= 5.0f)
					{
						Life_Cash_CarDamage = 5.0f;
					}

					CarDamage_Fin = InventarController.Heal - Life_Cash_CarDamage;

					DamageController.Damage_From_NPC(CarDamage_Fin);
				}


				if (CutSceneController.DifID == 2)
				{
					DamageController.Damage_From_NPC(_PowerDamage * 1.2f);
				}

			}

			Player_SoundController.Damage_Scream_Play(3);
		}

	}

	/// <summary>
	/// Sets the base subtitle text colour from the inventory controller's normal colour.
	/// Subtitles_Color_Verstak_Set writes the same property with the other colour, so whichever of
	/// the two ran last decides the colour.
	/// </summary>
	public void Subtitles_Color_Norm_Set()
	{
		SubTextController.Sub_Text_Baze.color = InventarController.Subtitles_Color_Norm;

	}


	public void Subtitles_Color_Verstak_Set()
	{
		SubTextController.Sub_Text_Baze.color = InventarController.Subtitles_Color_Verstak;

	}


	public void Step_Angle_level(int _ID)
	{
		
	}



}
