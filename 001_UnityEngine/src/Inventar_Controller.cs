/*
 * Runs the player's inventory overlay and hand-held equipment. Update reads legacy axes,
 * GamePad_Manager or the controlsNew actions each frame, opens or closes the overlay, and sends
 * directions either to the quick-select take methods or to scrolling the item and quest lists. The
 * take methods share one set of held-item flags: each sets its own, clears the rest and hands them
 * to the hands animator through SetInventarNew. Coroutines raise InventPause or
 * Inventar_ItemTakePause so presses are ignored during a swap. The same state also covers health,
 * hunger, medkits, ammunition, the drone launch and condensator energy, and their HUD texts are
 * refreshed here.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Inventar_Controller : MonoBehaviour {
   #region inspector

   /// <summary>
   /// When true, the inventory stays open only while its key or button is held. When false, each
   /// fresh press toggles it through InventarOnCash. Only the NewGamepadInput branch of Update
   /// reads this flag; the legacy branch is always hold-to-open.
   /// </summary>
   public bool HoldButtonMode = true;
   /// <summary>
   /// Handle of the running Gamepad_BeforeMed_ItemSave coroutine. It is kept so Corutine_Stop can
   /// cancel it before a new one starts, and again when the medkit finishes.
   /// </summary>
   private Coroutine beforeMedCoroutine = null;
   /// <summary>
   /// Records whether the camera animator was enabled just before a firearm draw disabled it. The
   /// field of view is reset from the menu value only when it was enabled.
   /// </summary>
   private bool AnimatorCameraCash;
   /// <summary>
   /// Previous-frame flags for the stick directions used while the inventory is closed, so each
   /// push calls its take method once instead of every frame the stick is held.
   /// </summary>
   private bool LeftUpItemButton;
   private bool UpItemButton;
   private bool DownItemButton;
   private bool LeftItemButton;
   private bool RightItemButton;
   /// <summary>
   /// Edge flag for toggle mode: the inventory flips only on the frame the gamepad inventory button
   /// goes from released to pressed.
   /// </summary>
   public bool InventUpButtonStateNew;
   /// <summary>
   /// This and the other ...ButtonState fields remember whether a gamepad button was down last
   /// frame, which turns held input into single press events.
   /// </summary>
   public bool FlashButtonState;
   public bool InventUpButtonState;
   public bool Invent_List_ButtonState;
   public bool BackButtonState;
   public bool ReloadButtonState;
   public bool MedicUpButtonState;
   public bool UseButtonUpState;
   /// <summary>
   /// Root of the inventory overlay. Start detaches it from this object and places it at a fixed
   /// world position, where CameraInventar[0] renders it.
   /// </summary>
   public Transform MainInventarGUI;
   public Camera[] CameraInventar;
   public PlayerController Player_Controller;
   public VFX_Controller VFXController;
   /// <summary>
   /// Previous-frame flags for the in-inventory navigation axes, so holding a stick or key past
   /// SensAxis calls Up, Down, Left or Right once per push.
   /// </summary>
   public bool UpMov;
   public bool DownMov;
   public bool LeftMov;
   public bool RightMov;
   public bool Left_Up;
   /// <summary>
   /// Inventar_ItemTakePause is set for the length of Inventar_ItemTakePause_Cor; while it is true,
   /// quick-select presses are ignored, so an item cannot be swapped again while the swap is still
   /// running.
   /// </summary>
   [Header("_____________________________________________________________")]
   public bool Inventar_ItemTakePause;
   /// <summary>
   /// True only during the first 0.55 seconds of a take pause. Putting items away with Back or the
   /// put-away key checks this shorter window instead of the full pause.
   /// </summary>
   public bool Inventar_ItemTakePause_ForRes;
   /// <summary>
   /// Blocks the use bar for one second after an item is consumed, so a held use button does not
   /// immediately eat or charge again.
   /// </summary>
   public bool UseItemPause;
   /// <summary>
   /// Blocks take methods and in-inventory navigation. InventarPauseCoroutine holds it for 1.1
   /// seconds after a new item is drawn, and the reload methods set it when a reload starts.
   /// </summary>
   public bool InventPause;
   public bool InventResetCash;
   /// <summary>
   /// Marks the player as occupied by a medkit, book, photo or the first drone launch; most take
   /// methods refuse to run while it is true.
   /// </summary>
   public bool PlayerBusy;
   /// <summary>
   /// Gate for opening the inventory. CanUseMedkit returns false only when both this and
   /// CanTakeItem are false.
   /// </summary>
   public bool CanInventar;
   public bool PlayerVerstak;
   /// <summary>
   /// Gate for equipping items. ItemsNull clears it, and RightItemTake with _ID 1 is the only take
   /// that skips it.
   /// </summary>
   public bool CanTakeItem;
   /// <summary>
   /// Requests the closing sound and beep for the next Invent_Off_Func call, which resets it to
   /// false after use.
   /// </summary>
   public bool InventarOff_soundPlay;
   public GameObject HungerIcon;
   /// <summary>
   /// Indication_Text labels are filled from localized settings entries 74 to 77 in TextSet.
   /// </summary>
   [Header(" Indication  ____________________________________________________________")]
   public Text[] Indication_Text;
   public GameObject Indication_Energy;
   public Text Indication_Text_Invent;
   public GameObject Indication_Energy_Invent;
   public Transform Indication_TR;
   [Header(" Items Inventar_____________________________________________________________")]
   public string[] ItemsAll_Descript;
   /// <summary>
   /// ItemsAll holds ownership flags per slot, indexed like RightInventar. The code uses 2 for the
   /// tool, 5 for the pistol, 7 for the condensator and 16 for the uzi, and IconsUpdate shows each
   /// right-list row only when its flag is set.
   /// </summary>
   [Header("  3 - дрон, 4 - детектор  _________________________________________")]
   public bool[] ItemsAll;
   public GameObject ItemsAll_Icons;
   public GameObject[] LeftItemIcons;
   /// <summary>
   /// Set while the player is in a locker; the tool, firearm and drone takes refuse to run then.
   /// </summary>
   public bool InLocker;
   public Transform Locker_Enemy_Pose;
   public DoorScript Locker_Component;
   /// <summary>
   /// Position of the mouse-wheel cycle on the quick-select page, wrapping between 0 and 4.
   /// ScrollItems maps it to a take call, and CheckScrollID rebuilds it from the held item.
   /// </summary>
   public int ScrollID;
   /// <summary>
   /// Text column filled by ItemsNumberSet with one index per right-list row.
   /// </summary>
   public Text ItemsNumber;
   public Material CullingInventMat;
   [Header(" Dialog_ID _____________________________________________________________")]
   public int[] Dialog;
   /// <summary>
   /// Items_Quest holds ownership flags for quest items, indexed like RightInventarQuest. The quest
   /// page treats the list as empty when none is set.
   /// </summary>
   [Header(" Items_Quest _____________________________________________________________")]
   public bool[] Items_Quest;
   public GameObject Items_Quest_Icons;
   /// <summary>
   /// Scratch flag recomputed before each use: true when at least one quest item is owned.
   /// </summary>
   private bool ItemsQuest_GlobalState;
   /// <summary>
   /// Items_Quest_2Var selects a variant per quest slot. A value of 1 at slots 2, 9, 14 or 15
   /// switches the icon and the big image, and for slots 9, 14 and 15 also the description.
   /// </summary>
   [Header("______________")]
   public int[] Items_Quest_2Var;
   public Sprite[] Items_Quest_1Var_Sprite;
   public Sprite[] Items_Quest_2Var_Sprite;
   public Sprite IconNoMesto_Sprite;
   public Sprite Icon_GAZ;
   /// <summary>
   /// With PhonarAutomat set, the flashlight gets fixed full brightness. Otherwise PhonarCheckPower
   /// ties its brightness and colour to CondensatorPower.
   /// </summary>
   [Header(" Phonar  ____________________________________________________________")]
   public bool PhonarAutomat;
   public bool PhonarMusey;
   public Color PhonarMusey_Color;
   /// <summary>
   /// Enables the flashlight key handling in Update; Phonar_Base also gates FlashlightFunc.
   /// </summary>
   public bool Phonar;
   public GameObject PhonarGO;
   public Light PhonarLight;
   public Color PhonarLight_Col1;
   public Color PhonarLight_Col2;
   public GameObject PhonarGO_Mesh;
   [Header(" Coins  ____________________________________________________________$$$$$$$$$$$$$$$$$$$$$$$")]
   public int Coins;
   [Header(" Eat  ______________________________________________________________$$$$$$$$$$$$$$$$$$$$$$$")]
   public int Eat;
   [Header(" Battery  ____________________________________________________________$$$$$$$$$$$$$$$$$$$$$$$")]
   public int Battery;
   /// <summary>
   /// Zashigalka_Level is read by the signal slot 18: below 0.1 the settings row shows settings
   /// text 24 and warning block 5.
   /// </summary>
   [Header(" Zashigalka  ____________________________________________________________$$$$$$$$$$$$$$$$$$$$$$$")]
   public float Zashigalka_Level;
   [Header(" DetailsBase  ____________________________________________________________$$$$$$$$$$$$$$$$$$$$$$$")]
   public int Details_Base;
   public Text Details_Base_Text;
   [Header(" Upgrade Block ____________________________________________________________")]
   public GameObject UpgradeIcon;
   [Header(" Tool  ____________________________________________________________")]
   public bool ToolState;
   public GameObject[] ToolComponents;
   public GameObject ToolTrail_GO;
   public TrailRenderer ToolTrail;
   [Header(" UPGRADE ||||||||||")]
   public int ToolUpgrade;
   [Header(" Detector  ____________________________________________________________")]
   public bool DetectorState;
   public GameObject DetectorMarker;
   public int Detector_Dist;
   public GameObject[] DetectorComponents;
   [Header(" UPGRADE ||||||||||")]
   public int DetectorUpgrade;
   public Camera DetectorCamera;
   public Transform DetectorGUI;
   public TextMesh DetectorDistText;
   public RenderTexture DetectorCamera_Texture;
   /// <summary>
   /// CPU-side copy created in Start at 256 by 256 RGB24; Check_DetectorTexture reads the detector
   /// render texture into it.
   /// </summary>
   private Texture2D destinationTexture;
   /// <summary>
   /// Set when the scripted first drone launch runs. DronComponentsOff reads it to start a partner
   /// line once, then clears it.
   /// </summary>
   private bool DronFistStart_Title;
   /// <summary>
   /// While this or DronFistStartDemo is true, RightItemTake runs the scripted first launch instead
   /// of a normal drone take.
   /// </summary>
   public bool DronFistStart;
   public bool DronFistStartDemo;
   /// <summary>
   /// While true, Update moves DronGO toward DronInstanteTR every frame; Dron_First_Start_Corut
   /// clears it.
   /// </summary>
   public bool DronLerp;
   public bool DronState;
   public GameObject[] DronComponents;
   public string[] DronText;
   public TextMesh[] DronTextMesh;
   public SpriteRenderer DronSignalSprite;
   public Sprite[] DronSignalIcon;
   public Transform DronCameraTarget;
   public TakeItem Dron_TakeItem;
   public DronController Dron_Control;
   public GameObject DronPrefab;
   public GameObject DronGO;
   public DronController DronComp;
   /// <summary>
   /// Local position of DronInstanteTR_Parent, saved before the first launch detaches it and
   /// restored when it is parented back.
   /// </summary>
   private Vector3 DronInstanteTR_DefTransform;
   public Transform DronInstanteTR_Parent;
   public Transform DronInstanteTR;
   public Transform DronInstanteTR_Start;
   public Transform DronStartCamera_Target;
   public HandLocomotion Hand_Locomotion;
   public HandLocomotion Hand_Locomotion_Kofta;
   public TextMesh GUI_Dist_Text;
   public TextMesh GUI_Light_Text;
   public AudioClip[] QR_DoneSound_Clip;
   public AudioSource QR_DoneSound;
   public TextMesh QR_Done;
   public Transform DronQRTarget_1;
   public Transform DronQRTarget_2;
   public GameObject GUI_Dron;
   public GameObject DronButtons_Image;
   public GameObject DronButtons_Text;
   public TextMesh[] DronButt_Text;
   public SpriteRenderer[] DronButt_Img;
   /// <summary>
   /// Result holder for the overhead sphere cast in CheckDroneRaycast.
   /// </summary>
   private RaycastHit hitDron;
   public LayerMask DronlayerMask;
   [Header(" UPGRADE ||||||||||")]
   public int DronUpgrade;
   public GameObject DorvenoForDrone;
   public GameObject DorvenoForDroneLight;
   public Animator DorvenoForDroneAnim;
   public DorvenoForDrone_Switch DorvenoForDroneSwitch;
   public Vector3 DorvenoForDronePoseCash;
   /// <summary>
   /// Gun_Type selects which firearm the left slot draws: 0 is the pistol (slot 5) and 1 the uzi
   /// (slot 16). SwitchGunFunc flips it, and Gun_Switch_Bool mirrors it.
   /// </summary>
   [Header(" Gun Type ____________________________________________________________")]
   public int Gun_Type;
   /// <summary>
   /// Grows while the switch input is held; reaching 0.6 flips the weapon type.
   /// SwitchGun_Reset_Func and MedicUse set it back to 0.
   /// </summary>
   public float Gun_SwitchTimer;
   private bool Gun_Switch_Bool;
   public Text GunSwitch_Key;
   public SpriteRenderer GunSwitch_Gamepad;
   [Header(" Gun  ____________________________________________________________$$$$$$$$$$$$$$$$$$$$$$$")]
   public bool GunState;
   public Transform GunSmokeTR;
   /// <summary>
   /// Muzzle smoke instance, created once by SpawnShootSmoke_Gun and parented to GunSmokeTR.
   /// </summary>
   private GameObject GunSmokeGO;
   public ParticleSystem GunSmokePart;
   public GameObject GunSmokePrefab;
   public Material GunSmoke_TrailMat;
   public LineRenderer GunSmokeTrail_LineRender;
   public Gun_Smoke_Trail GunSmokeTrail_Controller;
   private Color GunSmokeColor;
   public GameObject[] GunComponents;
   public bool ReloadGunState;
   public Text GunBulletsText;
   public GameObject BulletsReload_Button;
   public Text BulletsReload_Text;
   public Image BulletsReload_Gamepad;
   public ParticleSystem Gun_FireParticle;
   public ParticleSystem Gun_Gilza;
   public GameObject Gun_Fire_Light;
   [Header(" UPGRADE ||||||||||")]
   public int GunUpgrade;
   /// <summary>
   /// Uzi_AutomaticMode is the uzi fire mode shown in the slot 16 settings; Left and Right step it
   /// and wrap it between 0 and 1.
   /// </summary>
   [Header(" UZI  ____________________________________________________________$$$$$$$$$$$$$$$$$$$$$$$")]
   public int Uzi_AutomaticMode;
   public bool UziState;
   /// <summary>
   /// Rounds in the uzi magazine; UziBulletSet refills it toward 25 from UziBulletsAll.
   /// </summary>
   public int UziBullets;
   public int UziBulletsAll;
   public GameObject[] UziComponents;
   public bool ReloadUziState;
   public Transform UziSmokeTR;
   private GameObject UziSmokeGO;
   public ParticleSystem UziSmokePart;
   public GameObject UziSmokePrefab;
   /// <summary>
   /// Scratch value in UziBulletSet: the rounds missing from a full 25-round magazine.
   /// </summary>
   private int NeedBullets;
   public ParticleSystem Uzi_FireParticle;
   public Animator Uzi_Anim;
   public Material UziSmoke_TrailMat;
   public LineRenderer UziSmokeTrail_LineRender;
   public Gun_Smoke_Trail UziSmokeTrail_Controller;
   private Color UziSmokeColor;
   [Header(" Propusk  ____________________________________________________________")]
   public bool Propusk;
   [Header(" Snow  ____________________________________________________________")]
   public bool SnowReady;
   public bool SnowState;
   public GameObject[] SnowComponents;
   /// <summary>
   /// The one snowball instance, reused for every throw. SnowShoot_Corut creates it on first use
   /// and resets it for each later throw.
   /// </summary>
   private GameObject Snow_Bullet;
   private Rigidbody Snow_Bullet_Rigid;
   public GameObject Snow_Bullet_Prefab;
   [Header(" Key  ____________________________________________________________")]
   public bool KeyState;
   /// <summary>
   /// Weight of hands animator layer 1. Update eases it toward 1 while a key, book, projector,
   /// panel or medkit is in hand, and toward 0 otherwise.
   /// </summary>
   public float KeyAnimLayer;
   public bool KeyHacker;
   public GameObject[] KeyComponents;
   [Header(" UPGRADE ||||||||||")]
   public int KeyUpgrade;
   /// <summary>
   /// MedicState_ToGun records which item the medkit put away (1 tool, 2 pistol, 3 uzi) so
   /// TakeMedicOff can draw it again. Every take method resets it to 0.
   /// </summary>
   [Header(" Medic  ____________________________________________________________$$$$$$$$$$$$$$$$$$$$$$$")]
   public int MedicState_ToGun;
   /// <summary>
   /// Uses the same coding as MedicState_ToGun, but is set by a gamepad Back press and lasts four
   /// seconds before Gamepad_BeforeMed_ItemSave clears it.
   /// </summary>
   public int Gamepad_BeforeMed_Item;
   public bool MedicState;
   /// <summary>
   /// True when a pistol or uzi was held as the medkit began; TakeMedic then waits an extra 0.2
   /// seconds before the heal animation.
   /// </summary>
   private bool BeforeMedic_State;
   public GameObject MedicComponents;
   /// <summary>
   /// Hold progress of the heal input from 0 to 1. It also drives the Medic_Shkala fill.
   /// </summary>
   private float MedicActTimer;
   public int MedicPack;
   public Text MedicPack_Int;
   public bool FirstMedic;
   public SpriteRenderer Medic_GP_Button;
   public Text Medic_PC_Button;
   public GameObject Medic_Buttons;
   public Image Medic_Shkala;
   [Header("  ______________ ")]
   public GameObject Use_Block;
   public GameObject Use_Shkala;
   public Transform Use_Shkala_TR;
   /// <summary>
   /// Current scale of the use bar. Its y grows by elapsed time while use is held, and the item is
   /// consumed at 0.98.
   /// </summary>
   private Vector3 Use_Shkala_Cash;
   public Text UseEat_Text;
   public Image UseEat_Image;
   [Header(" Himoz_Craft  ____________________________________________________________$$$$$$$$$$$$$$$$$$$$$$$")]
   public int Himoz_Craft;
   public Text Himoz_Text;
   [Header(" Camera Projector  ____________________________________________________________")]
   public bool CameraProjector;
   [Header(" Hands Shitok  ____________________________________________________________")]
   public bool HandsShitok;
   [Header(" Book  ____________________________________________________________")]
   public bool BookState;
   public Transform BookCameraTarget;
   public GameObject BlurScreen;
   public GameObject BookGO;
   public GameObject BookPrefab;
   public bool Book_Autoload;
   public int BookTextID;
   public BookController Book_Controller;
   public GameObject[] BookComponents;
   public Material DorvenoBook_Color_Mat;
   public Color[] DorvenoBook_Color;
   public Sprite[] Photos;
   public Material BookScreen;
   public GameObject BookScreenGO;
   public GameObject BookScreenLight;
   [Header(" Photo  ____________________________________________________________")]
   public bool PhotoState;
   public GameObject[] PhotoComponents;
   public Texture PhotoTexture;
   public Material PhotoMaterial;
   public Material MailMaterial;
   public Renderer Mail_Photo_Mesh;
   public Camera MailCamera;
   public Text MailText;
   public GameObject[] MailText_Password_GO;
   public Canvas CanvasMail;
   [Header(" Game35MM  ____________________________________________________________")]
   public bool Game35MMState;
   public GameObject Game35MMComponents;
   [Header(" Biper  ____________________________________________________________")]
   public Transform BiperTarget;
   private float BiperGradus;
   public Material BiperScreenMaterial;
   public TextMesh BiperDist;
   public GameObject BiperStrelka;
   [Header(" Terminal  ____________________________________________________________")]
   public Terminal_Controller TerminalController;
   public Material TerminalScreen;
   public GameObject TerminalGO;
   public GameObject TerminalPrefab;
   public GameObject[] CondensatorComponents;
   public GameObject Condens_PowerGO;
   public Text Condens_Power_Text;
   public bool Battery_AlreadyTake;
   public Animator Energy_Anim;
   public GameObject Condens_Glow;
   public GameObject HungryIcon;
   /// <summary>
   /// InventarOn is true while the inventory overlay is open. Invent_On_Func sets it and
   /// Invent_Off_Func clears it.
   /// </summary>
   [Header("_____________________________________________________________")]
   public bool InventarOn;
   /// <summary>
   /// Toggle state used by press-to-toggle mode. It flips on each press, and Invent_On_Func and
   /// Invent_Off_Func set it to match.
   /// </summary>
   public bool InventarOnCash;
   public SpriteRenderer[] LeftInventIcons;
   public SpriteRenderer[] LeftInventStrelki;
   public SpriteRenderer[] LeftItems;
   public Text[] LeftInventStrelkiNumbers;
   public Material InventarMaterial;
   public Material InventarTextMaterial;
   public Material InventarBlurMaterial;
   /// <summary>
   /// Blur alpha of the overlay, eased to 1 while open and to 0 while closed. MenuButtonSet plays
   /// its beep only above 0.2.
   /// </summary>
   private float InventarBlurMaterialFloat;
   public SpriteRenderer BlackBack;
   public Color InventarColorOnGlow;
   public Color InventarColorOn;
   public Color InventarColorOff;
   /// <summary>
   /// Current overlay tint, eased between InventarColorOn and InventarColorOff. Its alpha decides
   /// when Invent_Off_Func may switch off the inventory camera and GUI.
   /// </summary>
   private Color InventarColorFact;
   public Color InventarColorGrey;
   public Color BlackColorOn;
   public Color BlackColorOff;
   public Text SII_Text;
   public Canvas InventBlurCanvas;
   public Color InventarColor_ItemOn;
   public Color InventarColor_ItemOff;
   [Header(" Color  of All GUI_____________________________________________________________")]
   public Color BaseColorGUI;
   public Color BaseColorGUI_Robot;
   public Material[] MaterialsGUI;
   public Font MainFont;
   /// <summary>
   /// Screen size and aspect ratio, read by CheckResolution to slide the left and right blocks.
   /// </summary>
   [Header(" Resolution Proportion_____________________________________________________________")]
   public float Resol_X;
   public float Resol_Y;
   public float Proportion;
   private float LeftBlockOffset;
   private float RightBlockOffset;
   public Transform LeftBlock;
   public Vector3 LeftBlock_16_9;
   public Vector3 LeftBlock_4_3;
   public Vector3 LeftBlock_1_3;
   public Transform RightBlock;
   public Vector3 RightBlock_16_9;
   public Vector3 RightBlock_4_3;
   public Vector3 RightBlock_1_3;
   [Header(" Button Menu_____________________________________________________________")]
   public bool ButtonMenuBool;
   /// <summary>
   /// Active inventory page: 0 is quick-select and tasks, 1 the item list, 2 the quest list.
   /// InventarShangeBlock cycles 0, 1, 2 and back, and MenuButtonSet also lays out a page 3.
   /// </summary>
   public int MenuID;
   public Transform ButtonMenu;
   public Transform[] ButtonMenuPose;
   public Transform[] Strelky;
   public RectTransform E_Button;
   public Transform VertStrelky;
   public Transform[] Blocks;
   public Vector3 BlocksTRCash;
   public Text SII_Button_PC;
   public Image SII_Button_Gamepad;
   [Header(" Right Inventar_____________________________________________________________")]
   public Vector3 RightVertStrelki;
   public Transform DownPoint;
   public Transform UpPoint;
   /// <summary>
   /// Scratch distance by which the selection cursor has passed the top or bottom point, used to
   /// scroll Blocks[2].
   /// </summary>
   public float DownPointFloat;
   public Transform DownPoint2;
   public Transform PhotoItemBlock;
   /// <summary>
   /// Selected row in the item list on page 1, or in the quest list on page 2.
   /// </summary>
   public int RightInventarInt;
   public Transform[] RightInventar;
   public Transform[] RightInventarQuest;
   private Vector3 RightInventarPoseCash;
   public Text ItemDescription;
   public Text ItemAddDescription;
   public Text ItemAddDescription2;
   public Text[] ItemDescriptionAdd;
   public Text QuestItem_Descript;
   public SpriteRenderer[] OtherItem_Icon;
   public Color[] OtherItem_Color;
   public Sprite[] ItemBigImage;
   public Sprite[] ItemBigImage_Quest;
   public Sprite[] ItemBigImage_Quest2;
   public SpriteRenderer ItemBigImageMain;
   public GameObject Inventar_BlurScreen;
   public float MouseScroll;
   private string E_Button_Text_Str;
   public GameObject ItemStrelka;
   /// <summary>
   /// ItemSettingsBlock has one flag per slot for items with a settings row. VertStrFunc shows the
   /// row only when this flag and ownership are both set.
   /// </summary>
   [Header(" Item Settings Block____Ставим пункты, где есть настрйоки______________________________________________________")]
   public bool[] ItemSettingsBlock;
   public GameObject[] ItemSettingsBlock_GO;
   [Header(" Объекты для прокачки______________________________________________________")]
   public GameObject ToolGO;
   public GameObject DroneGO;
   public GameObject DetectorGO;
   public GameObject GunGO;
   public GameObject KeyGO;
   [Header(" детали апгрейда на самих итемах______________________________________________________")]
   public GameObject ToolUpgrade1_GO;
   public GameObject DronUpgrade1_GO;
   public GameObject DetectorUpgrade1_GO;
   public GameObject GunUpgrade1_GO;
   public GameObject KeyUpgrade1_GO;
   public GameObject KeyUpgrade1_Screen;
   public Detector_Contrast DetectorContrastComp;
   [Header("_________________")]
   public GameObject KeyScreen_Prefab;
   public GameObject KeyScreen_GO;
   [Header(" Tasks_____________________________________________________")]
   public GameObject TaskBlock;
   public Text Tasks_Main;
   public Text Tasks_Add;
   /// <summary>
   /// One state per task; Tasks_Show displays a task only when its state is 1.
   /// </summary>
   public int[] Tasks_Main_State;
   public int[] Tasks_Add_State;
   [Header(" Frost  ____________________________________________________________")]
   public SpriteRenderer FrostIcon;
   public ParticleSystem FrostSmoke;
   [Header(" Heal  ____________________________________________________________")]
   public Transform Heal_Shkala;
   private Vector3 Heal_Shkala_Cash;
   public TextMesh HealText;
   public Text HealText_GUIAdd;
   public GameObject HealAdd_Base_FromMenu;
   public GameObject HealAdd_Dinamic;
   public GameObject HealAdd_DinamicForHide;
   public Animator HealAdd_Anim;
   public Image HealAdd_Image;
   public Image HealGlow_Image;
   /// <summary>
   /// Weight of camera animator layer 2 for the second character's tracker. It is set to 1 on press
   /// and eased back to 0 after release.
   /// </summary>
   private float layerLerp;
   [Header(" Heal_Enemy  ____________________________________________________________")]
   public GameObject Heal_Enemy_Shkala_Parent;
   public Image Heal_Enemy_Shkala;
   public Transform Heal_Enemy_ShkalaTr;
   public Buratino_Controller BuratinoController;
   private Vector3 Heal_Enemy_Cash;
   public CanvasGroup HUD_Group;
   public CanvasGroup PointGroup;
   public Image[] Item_Verstak_Icon;
   [Header(" Subtitles Base Color ____________________________________________________________")]
   public Color Subtitles_Color_Norm;
   public Color Subtitles_Color_Verstak;
   /// <summary>
   /// controlsNew is the action map taken from InputManager in Start. Every read checks it for
   /// null, so the new-input conditions are false when no manager exists.
   /// </summary>
   [Header("New_Input  ________________________________________________________")]
   private New_Input controlsNew;

   public float SensAxis = 0.5f;
   public bool CanAction = true;
   public bool Invent_CanAfterMenu = true;
   /// <summary>
   /// Heal is player health from 0 to 100; medkits and food add to it, clamped at 100.
   /// </summary>
   [Header(" Heal  ____________________________________________________________")]
   public float Heal = 100f;
   /// <summary>
   /// Hunger rises through Hunger_Plus; from 99 upward the hunger icon shows and health drains.
   /// </summary>
   [Header(" Hunger  ____________________________________________________________")]
   public float Hunger = 100f;
   /// <summary>
   /// Health restored by one food item. CheckFood_Heal_Of_Difficult sets it to 30, 20 or 10 by
   /// difficulty just before it is applied.
   /// </summary>
   private float HungerAddHeal = 20f;
   public bool Phonar_Base = true;
   [Header(" Radio  ____________________________________________________________")]
   public float RadioVolume = 1f;
   public float ToolAttackDist = 1.5f;
   public float ToolAttackPower = 10f;
   /// <summary>
   /// Number of tool draws left that play the ToolFirst hands trigger; counts down from 2.
   /// </summary>
   private int ToolFirstAnim = 2;
   public float Detector_Dist_Fact = 10f;
   /// <summary>
   /// Countdown to the next manual render of the detector camera. The first render comes after one
   /// second, then one every 0.2 seconds.
   /// </summary>
   private float CameraDetectorUp = 1f;
   private float Detector_Alarm_Timer = 1f;
   /// <summary>
   /// DronSignal allows the drone to be drawn; when false, the drone input plays the no-signal
   /// feedback instead.
   /// </summary>
   [Header(" Dron  ____________________________________________________________")]
   public bool DronSignal = true;
   /// <summary>
   /// Cleared while the no-signal feedback runs, so that feedback cannot restart for 6.3 seconds.
   /// </summary>
   private bool DronSignalOff_Text = true;
   /// <summary>
   /// Drone charge; a normal draw needs at least 1.
   /// </summary>
   public float DronPower = 100f;
   public float DronFOV = 30f;
   private float CameraFOV_Cash = 30f;
   public bool DronCameraFix = true;
   /// <summary>
   /// Length of the overhead clearance cast, set to 0.65 standing or 1.65 sitting before each
   /// check.
   /// </summary>
   private float hitDron_Dist = 0.6f;
   /// <summary>
   /// The smoke level eases toward its reference, which each shot raises and time lowers. The timer
   /// spaces trail material updates 0.08 seconds apart.
   /// </summary>
   private float GunSmoke_TrailMat_Level = 1f;
   private float GunSmoke_TrailMat_Level_Ref = 1f;
   private float GunSmoke_Trail_Timer = 0.1f;
   /// <summary>
   /// Rounds in the pistol. A full load is 6: ReloadWeapon reloads at 5 or fewer, and GunBulletSet
   /// clears the reload flags at 6.
   /// </summary>
   public int GunBullets = 6;
   public int GunBulletsAll = 6;
   public float GunAttackDist = 100f;
   private float UziSmoke_TrailMat_Level = 1f;
   private float UziSmoke_TrailMat_Level_Ref = 1f;
   private float UziSmoke_Trail_Timer = 0.1f;
   public float SnowShootImpulse = 50f;
   /// <summary>
   /// Throw strength multiplier computed in SnowShoot_Corut from the distance to the looked-at
   /// point.
   /// </summary>
   private float PowerDistance = 1f;
   public int Socyal_Work = 3;
   /// <summary>
   /// Index into MailText_Password_GO to reveal in UpdateMailCamera; -1 reveals none.
   /// </summary>
   public int MailText_Password = -1;
   private float BiperTimer = 0.1f;
   /// <summary>
   /// CondensatorPower is the shared energy store from 0 to 100, drained by devices and the
   /// flashlight and refilled by batteries or charging.
   /// </summary>
   [Header(" Condensator  ____________________________________________________________")]
   public float CondensatorPower = 100f;
   /// <summary>
   /// Countdown that limits CondensatorPower_Rashod to one deduction per second.
   /// </summary>
   private float Timer_EnergyRashod = 1f;
   public float PREDEL_To_Off = 0.5f;
   /// <summary>
   /// The book screen power-on sound plays only when CondensatorPower is at least PREDEL_To_On.
   /// </summary>
   public float PREDEL_To_On = 0.6f;
   /// <summary>
   /// Ceiling and step for Condens_Power_Zaryadka. With 3 and 0.2, charging adds 0.2 while power is
   /// at most 2.8, so it stops at 3.
   /// </summary>
   public float Zaryadka_Predel = 3f;
   public float Zaryadka_Power = 0.2f;
   /// <summary>
   /// Energy cost of one deduction for each device, scaled by the difficulty factors below.
   /// </summary>
   [Header("Energy_Potreb_______________ ")]
   public float BookEnergy = 0.1f;
   public float ProjectorEnergy = 0.5f;
   public float TerminalEnergy = 0.2f;
   public float ShitokEnergy = 0.2f;
   public float PhonarEnergy = 0.1f;
   public float ObogrevEnergy = 0.5f;
   public float MetallBoxEnergy = 0.2f;
   /// <summary>
   /// Difficulty multipliers set by RashodDifficult. PhonarBook_DIF_Score scales the flashlight and
   /// book costs; GlobalEnergy_DIF_Score scales all other devices.
   /// </summary>
   public float GlobalEnergy_DIF_Score = 1f;
   public float PhonarBook_DIF_Score = 1f;
   public int SubDialog_Size = 22;
   public int BookText_Size = 27;
   /// <summary>
   /// Countdown between health and low-pass refreshes while the inventory is open; first after one
   /// second, then every 0.5.
   /// </summary>
   private float IconUpdateTimer = 1f;
   /// <summary>
   /// Enemy life captured when its bar is shown; the bar width is current life divided by this
   /// value.
   /// </summary>
   public float Heal_Enemy_Start = 1f;
   #endregion
   #region inspector1

   /// <summary>
   /// Cached wait objects, reused by the coroutines so each wait does not allocate a new
   /// WaitForSeconds.
   /// </summary>
   private readonly WaitForSeconds wfs_007 = new WaitForSeconds(0.07f);
   private readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
   private readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
   private readonly WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);
   private readonly WaitForSeconds wfs_04 = new WaitForSeconds(0.4f);
   private readonly WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);
   private readonly WaitForSeconds wfs_06 = new WaitForSeconds(0.6f);
   private readonly WaitForSeconds wfs_07 = new WaitForSeconds(0.7f);
   private readonly WaitForSeconds wfs_1  = new WaitForSeconds(1f);
   private readonly WaitForSeconds wfs_2  = new WaitForSeconds(2f);
   private readonly WaitForSeconds wfs_3  = new WaitForSeconds(3f);
   private readonly WaitForSeconds wfs_4  = new WaitForSeconds(4f);
   private readonly WaitForSeconds wfs_5  = new WaitForSeconds(5f);
   private readonly WaitForSeconds wfs_6  = new WaitForSeconds(6f);
   
   private readonly WaitForSeconds wfs_11 = new WaitForSeconds(1.1f);
   private readonly WaitForSeconds wfs_12 = new WaitForSeconds(1.2f);
   private readonly WaitForSeconds wfs_15 = new WaitForSeconds(1.5f);
   
   /// <summary>
   /// Waits for Inventar_ItemTakePause_Cor: 0.8 seconds after a put-away, and 0.55 seconds for each
   /// half of a take pause.
   /// </summary>
   private readonly WaitForSeconds wfs_08_Item = new WaitForSeconds(0.8f);
   private readonly WaitForSeconds wfs_1_Item = new WaitForSeconds(0.55f);
   #endregion
   #region inspector3

   /// <summary>
   /// Binds the health bar to an enemy, stores its LifeForShkala as the full value and shows the
   /// bar at full width; the parameterless overload then scales it.
   /// </summary>
   public void SetEnemyShkala(Buratino_Controller _Enemy)
   {
      BuratinoController = _Enemy;
      Heal_Enemy_Start = BuratinoController.LifeForShkala;
      Heal_Enemy_ShkalaTr.localScale = new Vector3(1f, 1f, 1f);
      Heal_Enemy_Cash = new Vector3(1f, 1f, 1f);
      Heal_Enemy_Shkala_Parent.SetActive(true);
   }

   /// <summary>
   /// Shows the HUD and the aim point by making both canvas groups fully opaque; HUDAlpha_Off hides
   /// them by setting both to 0.
   /// </summary>
   public void HUDAlpha_On()
   {
      HUD_Group.alpha = 1f;
      PointGroup.alpha = 1f;
   }

   public void HUDAlpha_Off()
   {
      HUD_Group.alpha = 0f;
      PointGroup.alpha = 0f;
   }

   /// <summary>
   /// Scales the enemy bar to Life divided by the start value, never below 0.02, so a sliver stays
   /// visible. For example, life 30 of 120 gives 0.25. It does nothing once the enemy reference has
   /// been cleared.
   /// </summary>
   public void SetEnemyShkala()
   {
      if (BuratinoController)
      {
         Heal_Enemy_Cash.x = BuratinoController.Life / Heal_Enemy_Start;
         if (Heal_Enemy_Cash.x <= 0.02f) { Heal_Enemy_Cash.x = 0.02f; }
         Heal_Enemy_ShkalaTr.localScale = Heal_Enemy_Cash;
      }
   }

   /// <summary>
   /// Hides the enemy bar, restores its full width for the next enemy and drops the reference, so
   /// SetEnemyShkala stops updating.
   /// </summary>
   public void Heal_Enemy_Shkala_Off()
   {
      Heal_Enemy_Shkala_Parent.SetActive(false);
      Heal_Enemy_ShkalaTr.localScale = new Vector3(1f, 1f, 1f);
      BuratinoController = null;
   }

   /// <summary>
   /// Inventar_GO_Off and Inventar_GO_On hide or show the detached overlay root; Invent_On_Func
   /// pairs the show with enabling CameraInventar[0].
   /// </summary>
   public void Inventar_GO_Off()
   {
      MainInventarGUI.gameObject.SetActive(false);
   }

   public void Inventar_GO_On()
   {
      MainInventarGUI.gameObject.SetActive(true);
   }

   /// <summary>
   /// Caches the new input actions, detaches the overlay to a fixed world spot, hides the drone,
   /// snowball, gun and flashlight models, and applies GUI colour and fonts. It also allocates the
   /// detector readback texture and moves the DorvenoForDrone body out of the way.
   /// </summary>
   private void Start()
   {
      // Without an InputManager, controlsNew stays null and every new-input check in Update
      // evaluates false.
      if (InputManager.Instance != null)
      {
         controlsNew = InputManager.Instance.controlsNew;
      }
      Blocks[3].gameObject.SetActive(false); // Set Black Window
      // Once unparented, the overlay no longer follows the player; CameraInventar[0] renders it at
      // this spot.
      MainInventarGUI.parent = null;
      MainInventarGUI.position            = new Vector3(176.5f, -0.27f, 115.8f);
      MainInventarGUI.eulerAngles = new Vector3(0f, 0f, 0f);

      //Inventar Strelki
      VertStrelky.gameObject.SetActive(false);
      PhotoItemBlock.gameObject.SetActive(false);

      //Components
      PhonarGO.SetActive(false);
      

      DetectorMarker.SetActive(true);
      SaveBasePoseItems();

      //DronOff
      foreach (GameObject objects in DronComponents)
      {
         objects.SetActive(false);
      }
      foreach (GameObject objects in SnowComponents)
      {
         objects.SetActive(false);
      }
      // GunComponentsOff acts only when the first gun part is visible, so in Start the off sound
      // plays only if the gun started visible.
      GunComponentsOff();
      // Stores the cursor's starting world position, which Up and Down overwrite after each move.
      RightVertStrelki = VertStrelky.position;

      SetGUI_Param();

      // Receives pixels read back by Check_DetectorTexture.
      destinationTexture = new Texture2D(256, 256, TextureFormat.RGB24, false);

      //BlurScreen
      Inventar_BlurScreen.SetActive(true);
      //Dron

      DorvenoForDrone_Spawn();
      
      UpgradeIcon.SetActive(false);
      // The mail canvas stays off until CanvasMail_Enable turns it on; PhotoOff turns it off
      // again.
      CanvasMail.enabled = false;
   }

   /// <summary>
   /// Tints each GUI material's _SystemColor with the robot colour; SetGUI_Param sets BaseColorGUI
   /// back.
   /// </summary>
   public void GUI_RedColor()
   {
      for (int i = 0; i < MaterialsGUI.Length; i++)
      {
         MaterialsGUI[i].SetColor("_SystemColor", BaseColorGUI_Robot);
      }
   }

   /// <summary>
   /// Sets the stencil ID on the culling material. OnDrawGizmos sets it to 0 in the editor, so
   /// Invent_On_Func reapplies it each time the inventory is shown.
   /// </summary>
   public void Stencil_CullingInventMat()
   {
      CullingInventMat.SetFloat("_StencilID", 1.2f);
   }

   /// <summary>
   /// Applies the base GUI colour and stencil, then copies SubDialog_Size and MainFont onto the
   /// subtitle, prompt, description and task texts owned by this object and the player controller.
   /// </summary>
   public void SetGUI_Param()
   {
      for (int i = 0; i < MaterialsGUI.Length; i++)
      {
         MaterialsGUI[i].SetColor("_SystemColor", BaseColorGUI);
      }
      
      Stencil_CullingInventMat();

      // Subtitle lines all use SubDialog_Size, 22 by default, set here rather than in each text's
      // own settings.
      Player_Controller.SubTextController.Partner_Text.fontSize = SubDialog_Size;
      Player_Controller.SubTextController.Dorveno_Text[0].fontSize = SubDialog_Size;
      Player_Controller.SubTextController.Dorveno_Text[1].fontSize = SubDialog_Size;
      Player_Controller.SubTextController.Dorveno_Text[2].fontSize = SubDialog_Size;
      Player_Controller.SubTextController.Dorveno_Mind_Text.fontSize = SubDialog_Size;
      for (int i = 0; i < ItemDescriptionAdd.Length; i++)
      {
         ItemDescriptionAdd[i].font = MainFont;
      }
      for (int i = 0; i < LeftInventStrelkiNumbers.Length; i++)
      {
         LeftInventStrelkiNumbers[i].font = MainFont;
      }
      ItemDescription.font = MainFont;
      ItemAddDescription.font = MainFont;
      ItemAddDescription2.font = MainFont;
      Player_Controller.E_Button_Invent.font = MainFont;
      Player_Controller.SKIP_Button_Text.font = MainFont;
      Player_Controller.SKIP_Button_Text_Descript.font = MainFont;
      Player_Controller.E_Button_Text.font = MainFont;

      Player_Controller.E_Button_Text_Descript.font = MainFont;
      Player_Controller.ShkalaQTE_Text_Descript.font = MainFont;
      Player_Controller.Select_Button_Text_Descript.font = MainFont;
      Player_Controller.Select_Button_Text.font = MainFont;
      Player_Controller.Rot_Button_Text_Descript.font = MainFont;
      Player_Controller.Rot_Button_Text.font = MainFont;
      Tasks_Main.font = MainFont;
      Tasks_Add.font = MainFont;
   }

   public void SaveBasePoseItems()
   {
   }

   /// <summary>
   /// Fills fixed description labels from the localized settings array. The index pairs are not
   /// contiguous (label 5 takes entry 6, label 21 takes entry 25), so adding an entry to either
   /// array means checking each pair. Invent_On_Func runs this on every opening.
   /// </summary>
   public void TextSet()
   {
      ItemDescriptionAdd[2].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 2];
      ItemDescriptionAdd[3].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 3];
      ItemDescriptionAdd[4].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 4];
      ItemDescriptionAdd[5].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 6];
      ItemDescriptionAdd[6].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 7];
      ItemDescriptionAdd[7].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 8];
      ItemDescriptionAdd[8].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 9];
      ItemDescriptionAdd[9].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 10];
      ItemDescriptionAdd[10].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 11];
      ItemDescriptionAdd[11].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 13];
      ItemDescriptionAdd[14].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 15];
      ItemDescriptionAdd[15].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 16];
      ItemDescriptionAdd[16].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 17];
      ItemDescriptionAdd[20].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 20];
      ItemDescriptionAdd[21].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 25];
      SII_Text.text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[26];
      TaskBlock.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[27];
      Indication_Text[0].text =Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[74];
      Indication_Text[1].text =Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[75];
      Indication_Text[2].text =Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[76];
      Indication_Text[3].text =Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[77];
   }

   /// <summary>
   /// Refreshes the value text after Left or Right changed a setting. Slot 0 shows radio volume
   /// times ten, rounded, and applies it to the partner audio source; slot 16 shows the uzi fire
   /// mode. Both play the settings beep.
   /// </summary>
   public void LeftRightStrFunc()
   {
      if (RightInventarInt == 0)
      {
         // A volume of 0.7 shows as 7.
         ItemSettingsBlock_GO[2].GetComponent<Text>().text =
            Convert.ToString(Mathf.Round(RadioVolume * 10));
         Player_Controller.SubTextController.Partner_Sound.volume = RadioVolume;
         Player_Controller.Player_SoundController.InventarBip_Set();
      }
      
      if (RightInventarInt == 16)
      {
         ItemSettingsBlock_GO[2].GetComponent<Text>().text = Uzi_AutomaticMode+"";
         Player_Controller.Player_SoundController.InventarBip_Set();
      }
   }

   /// <summary>
   /// Sets the flashlight from stored energy, but only for the first character in jacket 0; any
   /// other combination gets full brightness in the first colour. Outside a cutscene each call also
   /// spends PhonarEnergy.
   /// </summary>
   public void PhonarCheckPower()
   {
      if (Player_Controller.Player_ID == 0 && Player_Controller.Kurtka_Kofta_ID == 0)
      {
         if (Player_Controller.Menu_Script && !Player_Controller.Menu_Script.CutSceneOn)
         {
            CondensatorPower_Rashod_Phonar();
         }
         // From 30 power upward, intensity is 1.2. Below it, intensity is power/35 + 0.1 and the
         // colour blends toward the second colour, so power 15 gives about 0.53 intensity at the
         // halfway mix.
         if (CondensatorPower >= 30)
         {
            PhonarLight.intensity = 1.2f;
            PhonarLight.color = PhonarLight_Col1;
         }
         else
         {
            PhonarLight.intensity = (CondensatorPower / 35) + 0.1f;
            PhonarLight.color = Color.Lerp(PhonarLight_Col2, PhonarLight_Col1, CondensatorPower/30);
         }
      }
      else
      {
         PhonarLight.intensity = 1.2f;
         PhonarLight.color = PhonarLight_Col1;
      }
   }

   /// <summary>
   /// Turns the flashlight on when restoring a save, without changing the hand pose or energy
   /// indicator and without spending energy. A non-automatic light keeps whatever intensity and
   /// colour it already had.
   /// </summary>
   public void PhonarOn_FromLoad()
   {
      PhonarGO.SetActive(true);
      if (PhonarAutomat)
      {
         PhonarLight.intensity = 1.2f;
         if(!PhonarMusey) { PhonarLight.color = PhonarLight_Col1; }
         if(PhonarMusey) { PhonarLight.color = PhonarMusey_Color;  }
      }
   }
   
   /// <summary>
   /// Chooses the hand pose (the book pose while a photo is held) and shows the energy indicator
   /// for the first character in jacket 0 with HUD config 1. It then sets brightness: fixed 1.2 in
   /// the museum or normal colour for an automatic light, otherwise through PhonarCheckPower.
   /// </summary>
   public void PhonarOn()
   {
      if (!PhotoState) { Player_Controller.Phonar_Def_Pose(true); }
      if (PhotoState) { Player_Controller.Phonar_Book_Pose(true); }
      PhonarGO.SetActive(true);
      if (Player_Controller.Player_ID == 0 && Player_Controller.Kurtka_Kofta_ID == 0 && Player_Controller.Menu_Script.HudConfig == 1)
      {
         Condens_Power_Indikator_ON(1);
      }      
      if (PhonarAutomat)
      {
         PhonarLight.intensity = 1.2f;
         if(!PhonarMusey) { PhonarLight.color = PhonarLight_Col1; }
         if(PhonarMusey) { PhonarLight.color = PhonarMusey_Color;  }
      }
      if (!PhonarAutomat)
      {
         PhonarCheckPower();
      }
   }

   public void PhonarOff()
   {
      PhonarGO.SetActive(false);
   }

   /// <summary>
   /// Lights or greys the counted rows by whether their count is at least one, so they match the
   /// stock each time the page changes.
   /// </summary>
   public void CheckItemColor()
   {
      //Gun//8
      if (GunBulletsAll >= 1) { SetColor_Item(8, 1); }
      else { SetColor_Item(8, 0); }
      //Eat
      if (Eat >= 1) { SetColor_Item(14, 1);}
      if (Eat <= 0) { SetColor_Item(14, 0);}
      //Uzi//17
      if (UziBulletsAll >= 1) { SetColor_Item(17, 1); }
      if (UziBulletsAll <= 0) { SetColor_Item(17, 0); }
      //Battery 15
      if (Battery >= 1) { SetColor_Item(15, 1);}
      if (Battery <= 0) { SetColor_Item(15, 0); }
      //Coins 19
      if (Coins >= 1) { SetColor_Item(19, 1); } 
      if (Coins <= 0) { SetColor_Item(19, 0); }
   }

   /// <summary>
   /// Shows the left/right prompt for changing a setting: the keyboard key names joined by a slash
   /// when GamepadID is 0, otherwise the gamepad sprite ButtonImageFin[2].
   /// </summary>
   public void SetStrelkiButtons()
   {
      if (Player_Controller.KeyManager.GamepadID == 0)
      {
         ItemSettingsBlock_GO[3].GetComponent<Text>().text =Player_Controller.KeyManager.GetKeyName(Player_Controller.KeyManager.LeftKey.ToString(),0) + "/" +
         Player_Controller.KeyManager.GetKeyName(Player_Controller.KeyManager.RightKey.ToString(),0);
            ItemSettingsBlock_GO[3].SetActive(true);
         ItemSettingsBlock_GO[4].SetActive(false);
      }
      if (Player_Controller.KeyManager.GamepadID != 0)
      {
         ItemSettingsBlock_GO[4].GetComponent<SpriteRenderer>().sprite =
            Player_Controller.Buttons_Controller.ButtonImageFin[2];
         ItemSettingsBlock_GO[3].SetActive(false);
         ItemSettingsBlock_GO[4].SetActive(true);
      }
   }

   /// <summary>
   /// Redraws the right panel for the selected row. It moves the cursor to the row's height, shows
   /// the big image and description, and shows the extra description lines for certain slots, the
   /// upgrade badge and the settings row with that slot's value. Up, Down and MenuButtonSet call it
   /// after changing RightInventarInt; _BeepSound plays the navigation beep.
   /// </summary>
   public void VertStrFunc(bool _BeepSound)
   {
      if (MenuID == 1)
      {
         // The badge and both extra descriptions are hidden first, then enabled again only for the
         // slots that use them.
         UpgradeIcon.SetActive(false);
         ItemAddDescription.enabled = false;
         ItemAddDescription2.enabled = false;
         // Only y is taken from the row, so the cursor keeps its own x and z.
         RightInventarPoseCash = VertStrelky.localPosition;
         RightInventarPoseCash.y = RightInventar[RightInventarInt].localPosition.y;
         VertStrelky.localPosition = RightInventarPoseCash;

         //PhotoItemBlock
         if (RightInventar[RightInventarInt].gameObject.activeSelf)
         {
            ItemBigImageMain.sprite = ItemBigImage[RightInventarInt];
            ItemBigImageMain.enabled = true;
            ItemDescription.text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item[RightInventarInt];
         }
         else
         {
            ItemBigImageMain.enabled = false;
            ItemDescription.text = "";
         }
         // Slots 2 to 5 and 16 use the first extra description; slots 9 to 13 use the second.
         if (RightInventarInt == 2 | RightInventarInt == 3 | RightInventarInt == 4 | RightInventarInt == 5 | RightInventarInt == 16)
         {
            ItemAddDescription.enabled = true;
         }
         if (RightInventarInt == 9 | RightInventarInt == 10 | RightInventarInt == 11 | RightInventarInt == 12 | RightInventarInt == 13)
         {
            ItemAddDescription2.enabled = true;
         }
         // The use bar is hidden here; only food or batteries in stock call Use_Block_On again
         // further down.
         Use_Block_Off();
         if (RightInventarInt == 2 && ToolUpgrade ==1) { UpgradeIcon.SetActive(true);}
         if (RightInventarInt == 3 && DronUpgrade ==1) { UpgradeIcon.SetActive(true);}
         if (RightInventarInt == 4 && DetectorUpgrade ==1) { UpgradeIcon.SetActive(true);}
         if (RightInventarInt == 5 && GunUpgrade ==1) { UpgradeIcon.SetActive(true);}
         if (RightInventarInt == 6 && KeyUpgrade ==1) { UpgradeIcon.SetActive(true);}
         ItemSettingsBlock_GO[5].SetActive(false);
         // For Left
         if (ItemSettingsBlock[RightInventarInt] && ItemsAll[RightInventarInt])
         {
            ItemSettingsBlock_GO[0].SetActive(true);
            SetStrelkiButtons();
            
            ItemSettingsBlock_GO[1].SetActive(true);
            //RADIO
            if (RightInventarInt == 0)
            {
               ItemSettingsBlock_GO[2].GetComponent<Text>().text =
                  Convert.ToString(Mathf.Round(RadioVolume * 10));
               ItemDescriptionAdd[0].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[0];
            }
            //Condens
            if (RightInventarInt == 7)
            {
               ItemSettingsBlock_GO[1].SetActive(false);
               // The condensator row shows rounded power, so 42.6 reads "43 /100".
               ItemSettingsBlock_GO[2].GetComponent<Text>().text =
                  Convert.ToString(Mathf.Round(CondensatorPower)) + " /100";
               ItemDescriptionAdd[0].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 1];
            }
            //Gun
            if (RightInventarInt == 8)
            {
               ItemSettingsBlock_GO[1].SetActive(false);
               ItemSettingsBlock_GO[2].GetComponent<Text>().text = Convert.ToString(GunBulletsAll);
               ItemDescriptionAdd[0].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 5];
               if (GunBulletsAll >= 1){SetColor_Item(8, 1); }
               if (GunBulletsAll <= 0){ SetColor_Item(8, 0); }
            }
            //Eat
            if (RightInventarInt == 14)
            {
               ItemSettingsBlock_GO[1].SetActive(false);
               ItemSettingsBlock_GO[2].GetComponent<Text>().text = Convert.ToString(Eat);
               ItemDescriptionAdd[0].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 5];
               // Food in stock also opens the use bar, so the player can eat by holding the use
               // input.
               if (Eat >= 1){Use_Block_On();  SetColor_Item(14, 1); }
               if (Eat <= 0){ SetColor_Item(14, 0); }
            }
            //Battery
            if (RightInventarInt == 15)
            {
               ItemSettingsBlock_GO[1].SetActive(false);
               ItemSettingsBlock_GO[2].GetComponent<Text>().text = Convert.ToString(Battery);
               ItemDescriptionAdd[0].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 5];
               if (Battery >= 1){Use_Block_On();  SetColor_Item(15, 1); }
               if (Battery <= 0){ SetColor_Item(15, 0); }
            }
            //Uzi Shootings
            if (RightInventarInt == 16)
            {
               SetStrelkiButtons();
               ItemSettingsBlock_GO[1].SetActive(true);
               ItemSettingsBlock_GO[2].GetComponent<Text>().text = Uzi_AutomaticMode+"";
               ItemDescriptionAdd[0].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 14];
            }
            //Uzi
            if (RightInventarInt == 17)
            {
               ItemSettingsBlock_GO[1].SetActive(false);
               ItemSettingsBlock_GO[2].GetComponent<Text>().text = Convert.ToString(UziBulletsAll);
               ItemDescriptionAdd[0].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 5];
               if (UziBulletsAll >= 1){SetColor_Item(17, 1); }
               if (UziBulletsAll <= 0){ SetColor_Item(17, 0); }
            }
            //Signal
            if (RightInventarInt == 18)
            {
               // At 0.1 or more the signal slot shows nothing extra; below it, settings text 24
               // and warning block 5 appear.
               if (Zashigalka_Level >= 0.1f)
               {
               ItemSettingsBlock_GO[1].SetActive(false);
               ItemSettingsBlock_GO[2].GetComponent<Text>().text = "";
               ItemDescriptionAdd[0].text = ""; }
               else
               {
                  ItemSettingsBlock_GO[1].SetActive(false);
                  ItemSettingsBlock_GO[2].GetComponent<Text>().text = "";
                  ItemDescriptionAdd[0].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[24] ?? "";
                  ItemSettingsBlock_GO[5].SetActive(true);
               }
            }
            //Coins
            if (RightInventarInt == 19)
            {
               ItemSettingsBlock_GO[1].SetActive(false);
               ItemSettingsBlock_GO[2].GetComponent<Text>().text = Convert.ToString(Coins);
               ItemDescriptionAdd[0].text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 5];
            }
         }
         else
         {
            ItemSettingsBlock_GO[0].SetActive(false);
         }
      }

      // Quest Block
      if (MenuID == 2)
      {
         Use_Block_Off();
         ItemAddDescription.enabled = false;
         ItemAddDescription2.enabled = false;
         RightInventarPoseCash = VertStrelky.localPosition;
         RightInventarPoseCash.y = RightInventarQuest[RightInventarInt].localPosition.y;
         VertStrelky.localPosition = RightInventarPoseCash;
         // Quest slots 2, 9, 14 and 15 have a second variant. When Items_Quest_2Var is 1 the
         // alternate image replaces the first, and slots 15, 14 and 9 also take their description
         // from a different array entry.
         if (RightInventarQuest[RightInventarInt].gameObject.activeSelf)
         {
            ItemBigImageMain.sprite = ItemBigImage_Quest[RightInventarInt];
            if(RightInventarInt == 2 | RightInventarInt == 9 || RightInventarInt == 14 || RightInventarInt == 15)
            {
               if (Items_Quest_2Var[RightInventarInt] == 1)
               {
                  ItemBigImageMain.sprite = ItemBigImage_Quest2[RightInventarInt];
               }
            }
            ItemBigImageMain.enabled = true;
            ItemDescription.text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_ItemQuest[RightInventarInt];
            if (RightInventarInt == 15 && Items_Quest_2Var[RightInventarInt] == 1)
            {
               ItemDescription.text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 54];
            }
            if (RightInventarInt == 14 && Items_Quest_2Var[RightInventarInt] == 1)
            {
               ItemDescription.text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_ItemQuest[ 18];
            }
            if (RightInventarInt == 9 && Items_Quest_2Var[RightInventarInt] == 1)
            {
               ItemDescription.text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 81];
            }
         }
         else
         {
            ItemBigImageMain.enabled = false;
            ItemDescription.text = "";
         }

         // Quest items have no settings, so the row and its control are hidden on this page.
         ItemSettingsBlock_GO[0].SetActive(false);
         ItemSettingsBlock_GO[1].SetActive(false);
      }
      
      // The beep comes last, after the panel is redrawn.
      if (_BeepSound) { Player_Controller.Player_SoundController.InventarBip_2();}
   }

   /// <summary>
   /// Refreshes the value text only while the condensator row (slot 7) is selected, so energy
   /// changes do not overwrite another slot's value.
   /// </summary>
   public void Condensator_SetPower()
   {
      if (RightInventarInt == 7)
      {
         ItemSettingsBlock_GO[2].GetComponent<Text>().text =
            Convert.ToString(Mathf.Round(CondensatorPower)) + " /100";
      }
   }

   /// <summary>
   /// Slides the left and right blocks by aspect ratio along a quartic and a cubic curve, clamped
   /// at -6 and 26. At 16:9 the left offset is about 0.30 and the right about 17.87; at 21:9 they
   /// are about -4.01 and 22.49, and very wide ratios hit the clamps. It ends with MenuButtonSet,
   /// which redraws the current page.
   /// </summary>
   private void CheckResolution()
   {
      
      Resol_X = Screen.width;
      Resol_Y = Screen.height;
      // For 1920 by 1080 this gives about 1.778.
      Proportion = Resol_X / Resol_Y;
      LeftBlockOffset = Proportion * Proportion * Proportion * Proportion * -0.2f + 2.3f;
      RightBlockOffset = Proportion * Proportion * Proportion * (0.6f) + (14.5f);
      if (LeftBlockOffset <= -6) { LeftBlockOffset = -6; }
      if (RightBlockOffset >= 26) { RightBlockOffset = 26;}
      LeftBlock.localPosition =new Vector3(LeftBlockOffset,0,   1);
      RightBlock.localPosition = new Vector3(RightBlockOffset,0, 0);
      MenuButtonSet(true);
   }

   /// <summary>
   /// Unity calls this in the editor while drawing gizmos. It sets the overlay materials to their
   /// open look and the stencil to 0, so the layout shows in the scene view; because these are
   /// shared material assets, Stencil_CullingInventMat reapplies the stencil at run time.
   /// </summary>
   private void OnDrawGizmos()
   {
      CullingInventMat.SetFloat("_StencilID", 0);
      InventarBlurMaterialFloat = 1;
      InventarColorFact = InventarColorOn;
      InventarMaterial.SetColor("_Color", InventarColorFact);
      InventarTextMaterial.SetColor("_ColorBase", InventarColorFact);
      InventarBlurMaterial.SetFloat("_AlphaLevel",InventarBlurMaterialFloat);
      BlackBack.color = BlackColorOn;
   }

   /// <summary>
   /// Starts the 1.1 second InventPause from outside; the take methods start the coroutine
   /// directly.
   /// </summary>
   public void InventarPauseCoroutineRun()
   {
      StartCoroutine(InventarPauseCoroutine());
   }
   private IEnumerator InventarPauseCoroutine()
   {
      InventPause = true;
      yield return wfs_11;
      InventPause = false;
   }

   /// <summary>
   /// Pushes the six held-item flags to the hands animator, which selects the matching pose. Each
   /// take method calls this after setting its flags.
   /// </summary>
   public void SetInventarNew()
   {
      Player_Controller.HandsAnimator.SetBool("ToolState", ToolState);
      Player_Controller.HandsAnimator.SetBool("DetectorState", DetectorState);
      Player_Controller.HandsAnimator.SetBool("GunState", GunState);
      Player_Controller.HandsAnimator.SetBool("DronState", DronState);
      Player_Controller.HandsAnimator.SetBool("UziState", UziState);
      Player_Controller.HandsAnimator.SetBool("SnowState", SnowState);
      FlashlightForDrone();
   }

   /// <summary>
   /// Puts the held item away and also clears the player controller's inventory character state.
   /// </summary>
   public void InventarReset_AllGUI()
   {
      InventarReset();
      Player_Controller.InventarDorvenoOff();
   }

   /// <summary>
   /// Aborts a running pistol or uzi reload, so putting the weapon away does not wait for the
   /// reload animation.
   /// </summary>
   public void GunReloadFastSkip()
   {
      if (ReloadGunState || ReloadUziState)
      {
         Player_Controller.ReloadAbortTool();
         Player_Controller.SkipReload_States();
      }
   }
   /// <summary>
   /// Puts away whatever is held. It moves the highlight to the empty-hands icon, plays the camera
   /// swap only if something was held, aborts any reload, clears all six animator bools and flags,
   /// resets the drone shader value and hides the bullet HUD. The medkit, key, book, photo and
   /// Back-button paths all go through here.
   /// </summary>
   public void InventarReset()
   {
      // LeftInventIcons[5] is the highlight. The take methods move it onto [1] tool, [2] drone,
      // [3] firearm or [4] detector; [0] marks empty hands.
      LeftInventIcons[5].gameObject.transform.position = LeftInventIcons[0].gameObject.transform.position;
      if (ToolState || GunState || UziState || DetectorState || DronState || SnowState)
      {
         CameraItemChange_AnimAdd();
      }

      GunReloadFastSkip();
      Player_Controller.HandsAnimator.SetBool("ToolState", false);
      Player_Controller.HandsAnimator.SetBool("GunState", false);
      Player_Controller.HandsAnimator.SetBool("UziState", false);
      Player_Controller.HandsAnimator.SetBool("DetectorState", false);
      Player_Controller.HandsAnimator.SetBool("DronState", false);
      Player_Controller.HandsAnimator.SetBool("SnowState", false);
      ToolState = false;
      GunState = false;
      DetectorState = false;
      // The shader value is reset before DronState is cleared, so no drone look remains once the
      // drone flag is off.
      GrabDroneStandart();
      DronState = false;
      UziState = false;
      SnowState = false;
      FlashlightForDrone();
      InventResetCash = false;
      Player_Controller.Bullet_GUI_Off();
      
   }

   /// <summary>
   /// Sets the global shader value _Grab_Drone_Glob to 0.6 while the drone is in use;
   /// GrabDroneStandart sets it back to 0 whenever another item or none is taken.
   /// </summary>
   public void GrabDroneMix()
   {
      Shader.SetGlobalFloat("_Grab_Drone_Glob", 0.6f);
   }
   public void GrabDroneStandart()
   {
      Shader.SetGlobalFloat("_Grab_Drone_Glob", 0f);
   }
   
   /// <summary>
   /// On page 0 this draws the tool. On pages 1 and 2 it moves the selection up one owned row,
   /// wrapping from the top to the bottom, redraws the panel, scrolls the list block if the cursor
   /// left the visible band and updates the more-below marker.
   /// </summary>
   public void Up()
   {
      if (MenuID == 0 && !Inventar_ItemTakePause)
      {
         // The take pause starts only when the tool is not already held, so pressing it again does
         // not lock input.
         if (!ToolState) { StartCoroutine(Inventar_ItemTakePause_Cor(1));}
         UpItemTake();   
      }
      if (MenuID == 1 || MenuID == 2)
      {
         if (MenuID == 1)
         {
            RightInventarInt--;
            // Index 0 minus one wraps to the last row. The loop then keeps stepping down past rows
            // whose objects are inactive, so it expects at least one row to be active.
            if (RightInventarInt <= -1)
            {
               RightInventarInt = (RightInventar.Length-1);
            }
            while (RightInventar[RightInventarInt].gameObject.activeSelf == false)
            {
               RightInventarInt--;
               if (RightInventarInt <= -1)
               {
                  RightInventarInt = (RightInventar.Length-1);
               }
            }
         }
         if (MenuID == 2)
         {
            RightInventarInt--;
            if (RightInventarInt <= -1)
            {
               RightInventarInt = (RightInventarQuest.Length-1);
            }

            // With no quest item owned, every row is inactive, so the search is skipped and the
            // index is set to 0.
            ItemsQuest_GlobalState = false;
            for (int i = 0; i < Items_Quest.Length; i++)
            {
               if(Items_Quest[i]){ItemsQuest_GlobalState = true;}
            }

            if (ItemsQuest_GlobalState)
            {
               while (RightInventarQuest[RightInventarInt].gameObject.activeSelf == false)
               {
                  RightInventarInt--;
                  if (RightInventarInt <= -1)
                  {
                     RightInventarInt = (RightInventarQuest.Length-1);
                  }
               }
            }
            else
            {
               RightInventarInt = 0;
            }
         }
         
         VertStrFunc(true);
         
         //BlocksShangeTR
         if (VertStrelky.position.z >= 119)
         {
            BlocksTRCash = Blocks[2].localPosition;
            DownPoint2.position = VertStrelky.position;
            // DownPoint2 is moved onto the cursor so its local z can be compared with UpPoint in
            // the same space.
            DownPointFloat =   Mathf.Abs(DownPoint2.localPosition.z) - Mathf.Abs(UpPoint.localPosition.z);
            BlocksTRCash.z -= (DownPointFloat + 0.15f);
            Blocks[2].localPosition =BlocksTRCash;
         }

         // At or below z 108 the list moves the other way, by the distance past DownPoint plus
         // 0.15.
         if (VertStrelky.position.z <= 108)
         {
            DownPoint2.position = VertStrelky.position;
            DownPointFloat =   Mathf.Abs(DownPoint2.localPosition.z) -  Mathf.Abs(DownPoint.localPosition.z);
            BlocksTRCash = Blocks[2].localPosition;
            BlocksTRCash.z += (DownPointFloat + 0.15f);
            Blocks[2].localPosition = BlocksTRCash;
         }
         RightVertStrelki = VertStrelky.position;
      }
      if (MenuID == 1 || MenuID == 2)
      {
         ItemsStrelka_Check();
      }
   }

   /// <summary>
   /// On page 0 this launches or recalls the drone; a boat, car, cutscene or photo mode refuses it.
   /// On pages 1 and 2 it moves the selection down one owned row, wrapping to 0, then scrolls the
   /// block like Up.
   /// </summary>
   public void Down()
   {
      if (MenuID == 0 && !Player_Controller.InBoat && !Player_Controller.Menu_Script.CutSceneOn && !Player_Controller.InCar && !Player_Controller.Photomode_Mode)
      {
         if (DronSignal && !Inventar_ItemTakePause)
         {
            // The take pause is skipped when the drone is already held, so the recall press is not
            // locked out.
            if (!DronState) { StartCoroutine(Inventar_ItemTakePause_Cor(1));}
            RightItemTake(0);
         }
         // Without a signal the no-signal feedback runs instead, at most once per 6.3 seconds.
         if (!DronSignal && DronSignalOff_Text && !PlayerBusy && CanTakeItem)
         {
            StartCoroutine(DronSignalOff());
         }
      }
      if (MenuID == 1 || MenuID == 2)
      {
         RightInventarInt++;
         if (MenuID == 1)
         {
            if (RightInventarInt >= (RightInventar.Length))
            {
               RightInventarInt = 0;
            }
            // Like Up, this search expects at least one active row in the item list.
            while (RightInventar[RightInventarInt].gameObject.activeSelf == false)
            {
               RightInventarInt++;
               if (RightInventarInt >= (RightInventar.Length))
               {
                  RightInventarInt = 0;
               }
            }
         }
         if (MenuID == 2)
         {
            if (RightInventarInt >= (RightInventarQuest.Length))
            {
               RightInventarInt = 0;
            }

            ItemsQuest_GlobalState = false;
            for (int i = 0; i < Items_Quest.Length; i++)
            {
               if(Items_Quest[i]){ItemsQuest_GlobalState = true;}
            }

            if (ItemsQuest_GlobalState)
            {
               while (RightInventarQuest[RightInventarInt].gameObject.activeSelf == false)
               {
                  RightInventarInt++;
                  if (RightInventarInt >= (RightInventarQuest.Length))
                  {
                     RightInventarInt = 0;
                  }
               }
            }
            else
            {
               RightInventarInt = 0;
            }
         }
         
         VertStrFunc(true);
         
         //BlocksShangeTR
         if (VertStrelky.position.z <= 108)
         {
            BlocksTRCash = Blocks[2].localPosition;
            DownPoint2.position = VertStrelky.position;
            DownPointFloat = Mathf.Abs(DownPoint2.localPosition.z) - Mathf.Abs(DownPoint.localPosition.z);
            BlocksTRCash.z += (DownPointFloat+0.15f);
            Blocks[2].localPosition = BlocksTRCash;
         }

         // After wrapping from the last row back to the top, the cursor is at or above z 120, and
         // the block goes back to its start position z = 4, the same value MenuButtonSet uses.
         if (VertStrelky.position.z >= 120)
         {
            BlocksTRCash =Blocks[2].localPosition;
            BlocksTRCash.z = 4;
            Blocks[2].localPosition =BlocksTRCash;
         }
         RightVertStrelki = VertStrelky.position;
      }
      if (MenuID == 1 || MenuID == 2)
      {
         ItemsStrelka_Check();
      }
   }
   
   /// <summary>
   /// On page 0 this draws the pistol or uzi. On page 1 it lowers the radio volume by 0.1 on slot
   /// 0, or steps the uzi fire mode on slot 16 with -1 wrapping to 1, and then refreshes the value
   /// text.
   /// </summary>
   public void Left()
   {
      if (MenuID == 0 && !Inventar_ItemTakePause)
      {
         // The take pause starts only when no firearm is held, so a held left press can keep
         // calling LeftItemTake for the weapon switch.
         if (!GunState && !UziState) { StartCoroutine(Inventar_ItemTakePause_Cor(1));}
         LeftItemTake();
      }
      if (MenuID == 1)
      {
         if (RightInventarInt == 0 && RadioVolume >= 0)
         {
            RadioVolume = RadioVolume - 0.1f;
         }

         if (RightInventarInt == 16)
         {
            Uzi_AutomaticMode--;
            if (Uzi_AutomaticMode <= -1)
            {
               Uzi_AutomaticMode = 1;
            }
         }
         LeftRightStrFunc();
      }
   }
   
   /// <summary>
   /// On page 0 this draws the detector. On page 1 it raises the radio volume by 0.1 while it is at
   /// most 0.9, or steps the uzi mode with 2 wrapping to 0.
   /// </summary>
   public void Right()
   {
      if (MenuID == 0 && !Inventar_ItemTakePause)
      {
         if (!DetectorState) { StartCoroutine(Inventar_ItemTakePause_Cor(1));}
         DownItemTake();
      }
      if (MenuID == 1)
      {
         if (RightInventarInt == 0 && RadioVolume <= 0.9f)
         {
            RadioVolume = RadioVolume + 0.1f;
         }
         if (RightInventarInt == 16)
         {
            Uzi_AutomaticMode++;
            if (Uzi_AutomaticMode >= 2)
            {
               Uzi_AutomaticMode = 0;
            }
         }
         LeftRightStrFunc();
      }
   }
   /// <summary>
   /// Equips the tool when slot 2 is owned and no busy state, locker, grab, photo mode or cutscene
   /// blocks it.
   /// </summary>
   public void UpItemTake()
   {
      // Even during InventPause this still runs if the held pistol or uzi is reloading, so the
      // tool can interrupt a reload; that reload is aborted below.
      if (!InventPause || (InventPause && GunState && ReloadGunState || InventPause && UziState && ReloadUziState))
      {
         if (!PlayerBusy && ItemsAll[2] && !InLocker && CanTakeItem && !Player_Controller.ZahvatStart && !Player_Controller.Photomode_Mode && !Player_Controller.Menu_Script.CutSceneOn)
         {
            if (GunState && ReloadGunState || UziState && ReloadUziState)
            {
               Player_Controller.ReloadAbortTool();
            }
            LeftInventStrelki[0].color =InventarColorOnGlow;
            LeftInventIcons[5].gameObject.transform.position = LeftInventIcons[1].gameObject.transform.position;
            if(!ToolState) { StartCoroutine(InventarPauseCoroutine());}
            // A fresh draw starts the 1.1 second InventPause and the camera swap; the first two
            // draws also fire ToolFirst on the hands animator.
            if(!ToolState){ CameraItemChange_AnimAdd(); if(ToolFirstAnim>=1){Player_Controller.HandsGlobalAnim.SetTrigger("ToolFirst"); ToolFirstAnim--; }}
            Player_Controller.ToolIdle_Uni3_Null();
            ToolState = true;
            UziState = false;
            GunState = false;
            // The reload states are cleared as well, since a firearm flag may have been set until
            // this moment.
            Player_Controller.SkipReload_States();
            GrabDroneStandart();
            DetectorState = false;
            DronState = false;
            SnowState = false;
            SetInventarNew();
            SnowReady = false;
            // Taking any item cancels the plan to draw an item again after a medkit.
            MedicState_ToGun = 0;
            Gamepad_BeforeMed_Item = 0;
            CheckPregrada_TakeProbe();
            Player_Controller.SuperAttackNull();
            Player_Controller.Bullet_GUI_Off();
         }
      }
   }
   /// <summary>
   /// Equips the detector (slot 4) under the same guards as the other takes, except that the locker
   /// is not checked, and clears every other held flag.
   /// </summary>
   public void DownItemTake()
   {
      if (!InventPause && !PlayerBusy && ItemsAll[4] && CanTakeItem && !Player_Controller.ZahvatStart && !Player_Controller.Photomode_Mode && !Player_Controller.Menu_Script.CutSceneOn)
      {
         LeftInventStrelki[3].color = InventarColorOnGlow;
         LeftInventIcons[5].gameObject.transform.position = LeftInventIcons[4].gameObject.transform.position;
         if(!DetectorState) { StartCoroutine(InventarPauseCoroutine());}
         if(!DetectorState){CameraItemChange_AnimAdd();}
         DetectorState = true;
         UziState = false;
         GunState = false;
         ToolState = false;
         DronState = false;
         GrabDroneStandart();
         SnowState = false;
         SetInventarNew();
         SnowReady = false;
         MedicState_ToGun = 0;
         Gamepad_BeforeMed_Item = 0;
         CheckPregrada_TakeProbe();
         Player_Controller.SuperAttackNull();
         Player_Controller.Bullet_GUI_Off();
      }
   }

   /// <summary>
   /// When no firearm is held, clears the hands obstacle flag and passes it to the hands global
   /// animator. When the drone is held, it also clears HandsPregrada.
   /// </summary>
   public void CheckPregrada_TakeProbe()
   {
      if (!GunState && !UziState)
      {
         Player_Controller.HandsPregrada_Block = false;
            Player_Controller.HandsGlobalAnim.SetBool("HandsPregrada_Block", Player_Controller.HandsPregrada_Block);
      }

      if (DronState)
      {
         Player_Controller.HandsPregrada = false;
      }
   }
   /// <summary>
   /// Equips the firearm chosen by Gun_Type, provided pistol slot 5 is owned. It turns off the
   /// other weapon's sight, clears both smoke trails and shows the bullet HUD.
   /// </summary>
   public void LeftItemTake()
   {
      if (!InventPause && !PlayerBusy && ItemsAll[5] && !InLocker && CanTakeItem && !Player_Controller.ZahvatStart && !Player_Controller.Photomode_Mode && !Player_Controller.Menu_Script.CutSceneOn)
      {
         LeftInventStrelki[2].color = InventarColorOnGlow;
         LeftInventIcons[5].gameObject.transform.position = LeftInventIcons[3].gameObject.transform.position;
         if (Gun_Type ==0)
         {
            if(!GunState) { StartCoroutine(InventarPauseCoroutine()); }
            // The camera animator is turned off for the draw. If it had been on and the menu FOV
            // is not 60, the camera FOV is set straight to the menu value, because the animator no
            // longer drives it.
            AnimatorCameraCash = Player_Controller.AnimatorCamera.enabled;
            Player_Controller.AnimatorCamera.enabled = false;
            if(!GunState)
            {
               CameraItemChange_AnimAdd();
               if (Player_Controller.FOV_FromMenu_Fin != 60 && AnimatorCameraCash) { Player_Controller.PlayerCamera.fieldOfView = Player_Controller.FOV_FromMenu_Fin;}
            }

            Player_Controller.UziPricel_Off();
            GunState = true;
            UziState = false;
         }
         
         if (Gun_Type == 1)
         {
            if(!UziState) { StartCoroutine(InventarPauseCoroutine()); }
            AnimatorCameraCash = Player_Controller.AnimatorCamera.enabled;
            Player_Controller.AnimatorCamera.enabled = false;
            if(!UziState)
            {
               CameraItemChange_AnimAdd();
               if (Player_Controller.FOV_FromMenu_Fin != 60 && AnimatorCameraCash) { Player_Controller.PlayerCamera.fieldOfView = Player_Controller.FOV_FromMenu_Fin;}
            }

            Player_Controller.GunPricel_Off();
            GunState = false;
            UziState = true;
         }
         GrabDroneStandart();
         DetectorState = false;
         ToolState = false;
         DronState = false;
         SnowState = false;
         SetInventarNew();
         SnowReady = false;
         MedicState_ToGun = 0;
         Gamepad_BeforeMed_Item = 0;
         GunSmoke_Trail_Null();
         UziSmoke_Trail_Null();
         CheckPregrada_TakeProbe();
         Player_Controller.SuperAttackNull();
         Player_Controller.Bullet_GUI_Set();
         
      }
   }

   /// <summary>
   /// Shows the drone no-power label for two seconds. RightItemTake checks whether the label is
   /// enabled, so it does not restart while visible.
   /// </summary>
   private IEnumerator Drone_NotPower()
   {
      ItemDescriptionAdd[16].enabled = true;
      yield return wfs_2;
      ItemDescriptionAdd[16].enabled = false;
   }
   /// <summary>
   /// Draws the drone. Both paths need the player grounded, with no grab, photo mode, cutscene,
   /// GorkaState or locker, and a clear overhead from CheckDroneRaycast. While a first-start flag
   /// is set, the scripted launch runs instead of a normal take.
   /// </summary>
   public void RightItemTake(int _ID)
   {
      if(CanTakeItem || _ID == 1)
      {
         if (!Player_Controller.ZahvatStart && !Player_Controller.Photomode_Mode && !Player_Controller.Menu_Script.CutSceneOn && Player_Controller.controller.isGrounded &&
             !Player_Controller.GorkaState && !InLocker && CheckDroneRaycast())
         {
            //Checks
            //Drone
            if(!DronFistStart && !DronFistStartDemo)
            {
               // An owned drone with less than 1 power only shows the no-power label.
               if (!InventPause && !PlayerBusy && ItemsAll[3] && DronPower <= 0.99f && !ItemDescriptionAdd[16].enabled)
               {
                  StartCoroutine(Drone_NotPower());
               }
               // Precedence groups this as (not paused, not busy, owned, charged and _ID 0) or
               // (_ID 1, not paused and not busy). _ID 1 therefore skips ownership and charge and
               // only sets the held-item states.
               if (!InventPause && !PlayerBusy && ItemsAll[3] && DronPower >= 1 && _ID == 0 || _ID == 1 && !InventPause && !PlayerBusy)
               {
                  LeftInventStrelki[1].color = InventarColorOnGlow;
                  LeftInventIcons[5].gameObject.transform.position = LeftInventIcons[2].gameObject.transform.position;
                  if(!DronState) { StartCoroutine(InventarPauseCoroutine()); }
                  if(!DronState) { CameraItemChange_AnimAdd(); }
                  DronState = true;
                  GrabDroneMix();
                  // The menu FOV is stored here before the drone view changes the camera.
                  CameraFOV_Cash = Player_Controller.FOV_FromMenu;
                  UziState = false;
                  DetectorState = false;
                  ToolState = false;
                  GunState = false;
                  SnowState = false;
                  SnowReady = false;
                  SetInventarNew();
                  MedicState_ToGun = 0;
                  Gamepad_BeforeMed_Item = 0;
                  CheckPregrada_TakeProbe();
                  Player_Controller.SuperAttackNull();
                  Player_Controller.Bullet_GUI_Off();
                  
                  // Only a player request touches the drone object. InstanteDron runs while
                  // Dron_Control is unset, and an existing but inactive controller is reactivated
                  // at the launch point.
                  if (_ID == 0)
                  {
                     if (Dron_Control == null)
                     {
                        InstanteDron();
                     }
                     if (Dron_Control)
                     {
                        DronLocalization();
                        if (!Dron_Control.gameObject.activeSelf)
                        {
                           DronActivate();
                        }
                     }
                  }
               }
            }
            // The scripted first launch marks the player busy, detaches the drone anchor, starts
            // the drone's launch animation, disables the character controller and camera control,
            // and points the camera at the drone with slow 0.2 lerps. Dron_First_Start_Corut
            // undoes this after five seconds.
            if (DronFistStart || DronFistStartDemo)
            {
               if (!InventPause && !PlayerBusy && ItemsAll[3] && DronPower >= 1)
               {
                  PlayerBusy = true;
                  DronFistStartDemo = false;
                  if (DronFistStart){ DronFistStart_Title = true; }
                  LeftInventStrelki[1].color = InventarColorOnGlow;
                  LeftInventIcons[5].gameObject.transform.position = LeftInventIcons[2].gameObject.transform.position;
                  UziState = false;
                  DetectorState = false;
                  ToolState = false;
                  GunState = false;
                  SetInventarNew();
                  CheckPregrada_TakeProbe();
                  StartCoroutine(Dron_First_Start_Corut());
                  // Saved before the anchor is unparented, so the coroutine can put it back at the
                  // same local spot.
                  DronInstanteTR_DefTransform = DronInstanteTR_Parent.localPosition;
                  DronInstanteTR_Parent.parent = null;
                  DronInstanteTR.position = DronInstanteTR_Start.position;
                  DronInstanteTR.gameObject.GetComponent<Animator>().SetTrigger("DronStart");
                  DronLerp = true;
                  if (Dron_Control == null)
                  {
                     InstanteDron();
                  }

                  if (Dron_Control)
                  {
                     DronLocalization();
                     if (!Dron_Control.gameObject.activeSelf)
                     {
                        DronActivate();
                     }
                  }
                  Player_Controller.controller.enabled = false;
                  Player_Controller.CameraControl = false;
                  Player_Controller.CameraLerpSpeed = 0.2f;
                  Player_Controller.PoseLerpSpeed = 0.2f;
                  Player_Controller.CameraTarget = DronGO.transform;
               }
            }
         }
      }
   }

   /// <summary>
   /// Fires the camera's item swap trigger; callers fire it only when the held item actually
   /// changes or something was held.
   /// </summary>
   public void CameraItemChange_AnimAdd()
   {
      Player_Controller.CameraAnimator.SetTrigger("CameraItemChange");
   }
   
   /// <summary>
   /// Equips a snowball and clears every other held flag. Unlike the other takes it has no
   /// ownership or busy check, and it plays the pick-up sound only if that sound is not already
   /// playing.
   /// </summary>
   public void SnowTake()
   {
      if(!SnowState) { StartCoroutine(InventarPauseCoroutine()); }
      if(!SnowState) { CameraItemChange_AnimAdd(); }
      SnowState = true;
      GrabDroneStandart();
      DronState = false;
      UziState = false;
      DetectorState = false;
      ToolState = false;
      GunState = false;
      SetInventarNew();
      CheckPregrada_TakeProbe();
      MedicState_ToGun = 0;
      Gamepad_BeforeMed_Item = 0;
      if (!Player_Controller.Player_SoundController.TakeSnowBall.isPlaying) { Player_Controller.Player_SoundController.TakeSnowBall_Play(); }
   }

   /// <summary>
   /// Shows the snowball models unless the medkit is in hand; MedicComponentsOn hides them.
   /// </summary>
   public void SnowComponentsOn()
   {
      if (!MedicState)
      {
         foreach (GameObject snow in SnowComponents)
         {
            snow.SetActive(true);
         }
      }
   }
   
   public void SnowComponentsOff()
   {
      foreach (GameObject snow in SnowComponents)
      {
         snow.SetActive(false);
      }
   }

   public void SnowShoot()
   {
      StartCoroutine(SnowShoot_Corut());
   }
   
   /// <summary>
   /// Throws the snowball along the camera ray through a point slightly left of centre (width /
   /// 2.05), aimed 0.2 higher after normalising. The throw happens after a 0.3 second wait.
   /// </summary>
   private IEnumerator SnowShoot_Corut()
   {
      Vector3 point = new Vector3(Screen.width / 2.05f, Screen.height / 2, 0);
      Vector3 targetSnow = Player_Controller.PlayerCamera.ScreenPointToRay(point).direction;
      targetSnow = targetSnow.normalized;
      targetSnow.y += 0.2f;
      Player_Controller.LookFarRaycast();
      // Strength is 0.35 plus 0.076 per metre to the looked-at point, capped at 1.5. A 10 m target
      // gives about 1.11, and the cap is reached near 15 m.
      PowerDistance = (0.35f) + (Vector3.Distance(Player_Controller.Look_ToTarget_TR, Player_Controller.PlayerCamera_TR.position) * (0.076f));
      if (PowerDistance >= 1.5f) { PowerDistance = 1.5f;}
      yield return wfs_03;
      // The ball is created once and reused; each throw moves it back to the hand and resets its
      // rotation.
      if (Snow_Bullet == null)
      {
         Snow_Bullet = Instantiate(Snow_Bullet_Prefab, SnowComponents[1].transform.position, Quaternion.identity);
         Snow_Bullet_Rigid = Snow_Bullet.gameObject.GetComponent<Rigidbody>();
      }

      if (Snow_Bullet)
      {
         Snow_Bullet.transform.position = SnowComponents[1].transform.position;
         Snow_Bullet.transform.rotation = Quaternion.identity;
      }
         
      Snow_Bullet.gameObject.SetActive(true);
      Snow_Bullet.gameObject.GetComponent<SnowBullet>().GO_On();
      Snow_Bullet.gameObject.GetComponent<SnowBullet>().Player_Controller = Player_Controller;
      Snow_Bullet_Rigid.Sleep();
      // Gravity and non-kinematic physics are switched on before the impulse, which
      // ForceMode.Impulse applies at once.
      Snow_Bullet_Rigid.useGravity = true;
      Snow_Bullet_Rigid.isKinematic = false;
      Snow_Bullet_Rigid.AddForce(targetSnow * SnowShootImpulse * PowerDistance, ForceMode.Impulse);
      
      Player_Controller.Player_SoundController.SnowBall_Play();
   }
   
   /// <summary>
   /// Shows the more-below marker when any owned row on the current page sits more than 0.5 below
   /// DownPoint. The item loop indexes RightInventar by ItemsAll's length, so RightInventar needs
   /// at least as many entries.
   /// </summary>
   public void ItemsStrelka_Check()
   {
      ItemStrelka.SetActive(false);
      if (MenuID == 1)
      {
         for (int i = 0; i < ItemsAll.Length; i++)
         {
            if (RightInventar[i].position.z <= DownPoint.position.z-0.5f && ItemsAll[i])
            {
               ItemStrelka.SetActive(true);
            }
         }
      }
      if (MenuID == 2)
      {
         for (int i = 0; i < Items_Quest.Length; i++)
         {
            if (RightInventarQuest[i].position.z <= DownPoint.position.z-0.5f && Items_Quest[i])
            {
               ItemStrelka.SetActive(true);
            }
         }
      }
   }
   
   /// <summary>
   /// Lays out one inventory page: tasks and quick-select arrows for page 0, the item list for 1,
   /// the quest list for 2, and the Blocks[3] page for 3. It ends by redrawing the selection and
   /// the more-below marker.
   /// </summary>
   public void MenuButtonSet(bool _BeepSound)
   {
      // The beep plays only once the overlay blur is above 0.2, so layouts made while the overlay
      // is faded stay silent.
      if (InventarBlurMaterialFloat >= 0.2f) { if (_BeepSound) { Player_Controller.Player_SoundController.InventarBip_1();}}
      ItemStrelka.SetActive(false);
      if (MenuID == 0)
      {
         Tasks_Show();
         TaskBlock.SetActive(true);
         ItemsAll_Icons.SetActive(true);
         Items_Quest_Icons.SetActive(false);
         ButtonMenu.position = ButtonMenuPose[0].position; 
         VertStrelky.gameObject.SetActive(false);
         foreach (SpriteRenderer spr in LeftInventStrelki)
         {
            spr.gameObject.SetActive(true);
         }
         foreach (Text txt in LeftInventStrelkiNumbers)
         {
            txt.enabled =true;
         }

         PhotoItemBlock.gameObject.SetActive(false);
         Blocks[0].gameObject.SetActive(true);
         Blocks[1].gameObject.SetActive(false);
         Blocks[2].gameObject.SetActive(false);
         Blocks[3].gameObject.SetActive(false);
         QuestItem_Descript.gameObject.SetActive(false);
      }
      if (MenuID == 1)
      {
         TaskBlock.SetActive(false);
         ItemsAll_Icons.SetActive(true);
         Items_Quest_Icons.SetActive(false);
         
         // Page 1 always starts at row 0 and the list scroll resets to z 4. Row 0's ownership is
         // not checked here; VertStrFunc clears the image if its object is inactive.
         RightInventarInt = 0;
         BlocksTRCash = Blocks[2].localPosition;
         BlocksTRCash.z = 4;
         Blocks[2].localPosition =BlocksTRCash;
         ButtonMenu.position = ButtonMenuPose[1].position; 
         VertStrelky.gameObject.SetActive(true);
         foreach (SpriteRenderer spr in LeftInventStrelki)
         {
            spr.gameObject.SetActive(false);
         }
         //Texts
         foreach (Text txt in LeftInventStrelkiNumbers)
         {
            txt.enabled =false;
         }

         Blocks[0].gameObject.SetActive(true);
         Blocks[1].gameObject.SetActive(true);
         Blocks[2].gameObject.SetActive(true);
         Blocks[3].gameObject.SetActive(false);
         PhotoItemBlock.gameObject.SetActive(true);
         QuestItem_Descript.gameObject.SetActive(false);
      }
      if (MenuID == 2)
      {
         UpgradeIcon.SetActive(false);
         TaskBlock.SetActive(false);
         ItemsAll_Icons.SetActive(false);
         Items_Quest_Icons.SetActive(true);
         BlocksTRCash = Blocks[2].localPosition;
         BlocksTRCash.z = 4;
         Blocks[2].localPosition =BlocksTRCash;
         ItemsQuest_GlobalState = false;
         // Keeps the lowest owned quest index; once the flag is set, later items cannot replace
         // it.
         for (int i = 0; i < Items_Quest.Length; i++)
         {
            if (Items_Quest[i] && !ItemsQuest_GlobalState)
            {
               RightInventarInt = i;
               ItemsQuest_GlobalState = true;
            }
         }
         if (!ItemsQuest_GlobalState)
         {
            RightInventarInt = 0;
         }

         // The use bar is reset because quest items cannot be used.
         UseShkala_Def();
         ButtonMenu.position = ButtonMenuPose[2].position;     
         VertStrelky.gameObject.SetActive(true);
         foreach (SpriteRenderer spr in LeftInventStrelki)
         {
            spr.gameObject.SetActive(false);
         }
         //Texts
         foreach (Text txt in LeftInventStrelkiNumbers)
         {
            txt.enabled =false;
         }

         Blocks[0].gameObject.SetActive(true);
         Blocks[1].gameObject.SetActive(true);
         Blocks[2].gameObject.SetActive(true);
         Blocks[3].gameObject.SetActive(false);
         PhotoItemBlock.gameObject.SetActive(true);
         QuestItem_Descript.gameObject.SetActive(true);
         QuestItem_Descript.text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[ 41];
      }
      if (MenuID == 3)
      {
         ButtonMenu.position = ButtonMenuPose[3].position;  
         Tasks_Show();
         Blocks[0].gameObject.SetActive(false);
         Blocks[1].gameObject.SetActive(false);
         Blocks[2].gameObject.SetActive(false);
         Blocks[3].gameObject.SetActive(true);
      }
      VertStrFunc(_BeepSound);
      ItemsStrelka_Check();
   }

   /// <summary>
   /// Applies the mouse-wheel choice on page 0: 0 puts the item away, and other values call Up,
   /// Down, Right or Left when their slot is owned. An unowned slot advances ScrollID and falls
   /// through to the next check in the same call, so 2 with no drone moves on to 3; an unowned 4
   /// wraps to 0 without putting the item away.
   /// </summary>
   public void ScrollItems()
   {
      if (ScrollID == 0)
      {
         InventarReset();
      }
      if (ScrollID == 1)
      {
         if (ItemsAll[2]){Up();}
         else
         {
            ScrollID++;
         }
      }
      if (ScrollID == 2)
      {
         // ScrollID 2 calls Down, which launches the drone, and 3 calls Right, which takes the
         // detector, matching CheckScrollID, which maps the drone to 2 and the detector to 3.
         if (ItemsAll[3]){Down();}
         else
         {
            ScrollID++;
         }
      }
      if (ScrollID == 3)
      {
         if (ItemsAll[4]){Right();}
         else
         {
            ScrollID++;
         }
      }
      if (ScrollID == 4)
      {
         if (ItemsAll[5]){Left();}
         else
         {
            ScrollID = 0;
         }
      }
   }

   /// <summary>
   /// Rebuilds ScrollID from the held item so the wheel continues from it: tool 1, drone 2,
   /// detector 3, pistol 4, and 0 when none of these four is held.
   /// </summary>
   public void CheckScrollID()
   {
      if (!ToolState && !DronState && !DetectorState && !GunState)
      {
         ScrollID = 0;
      }

      if (ToolState)
      {
         ScrollID = 1;
      }
      if (DronState)
      {
         ScrollID = 2;
      }
      if (DetectorState)
      {
         ScrollID = 3;
      }
      if (GunState)
      {
         ScrollID = 4;
      }
   }
   
   /// <summary>
   /// Starts a reload for the held weapon unless a cutscene is playing. The uzi reloads with 24 or
   /// fewer of its 25 rounds and at least one in reserve.
   /// </summary>
   public void ReloadWeapon()
   {
      if (!Player_Controller.Menu_Script.CutSceneOn)
      {
         if (GunState)
         {
            // The pistol reloads only when the animator is not already in a big reload, with 5 or
            // fewer rounds loaded and one or more in reserve. With rounds left it runs the partial
            // reload; with none, the after-empty one.
            if (Player_Controller.HandsAnimator.GetBool("CanBigReload") == false)
            {
               if (GunBullets <= 5 && GunBulletsAll >= 1)
               {
                  Player_Controller.HandsAnimator.SetBool("GunZatvorOn", false);
                  if (GunBullets >= 1)
                  {
                     Player_Controller.HandsAnimator.SetFloat("Reload_Null", 1);
                     ReloadGun();
                  }

                  if (GunBullets <= 0)
                  {
                     ReloadGunAfterNull();
                  }
               }
            }
         }

         if (UziState)
         {
            if (UziBullets <= 24 && UziBulletsAll >= 1)
            {
               ReloadUzi();
            }
         }
      }
   }
  
   /// <summary>
   /// Drops heal-hold progress and empties the bar; called when the heal input is released.
   /// </summary>
   public void MedicReset()
   {
      MedicActTimer = 0;
      Medic_Shkala_Set(0);
   }

   /// <summary>
   /// Shows MedicActTimer as the bar fill; a _Level of 0 forces the bar empty instead.
   /// </summary>
   public void Medic_Shkala_Set(float _Level)
   {
      Medic_Shkala.fillAmount = MedicActTimer;
      if (_Level == 0){Medic_Shkala.fillAmount = 0; }
   }
   /// <summary>
   /// Called each frame the heal input is held. It needs a medkit, health at 98 or less, and no
   /// car, busy state, cutscene, grab or medkit already running.
   /// </summary>
   public void MedicUse()
   {
      if (MedicPack >= 1 && Heal <=98 && !Player_Controller.InCar && !PlayerBusy && !Player_Controller.Menu_Script.CutSceneOn && !MedicState && !Player_Controller.ZahvatStart)
      {
         // Progress grows by 1.8 per second, so about 0.56 seconds of holding fills it and starts
         // TakeMedic. Holding also sets the gun switch timer back to 0.
         MedicActTimer += Time.deltaTime * 1.8f;
         Gun_SwitchTimer = 0;
         Medic_Shkala_Set(1);
         if (MedicActTimer>=1)
         {
            StartCoroutine(TakeMedic());
            MedicActTimer = 0;
            Medic_Shkala_Set(1);
         }
      }
   }
   
   
   
   /// <summary>
   /// Applies CheckResolution's block offsets for a fixed ratio chosen by _Var instead of the
   /// screen size; any other value reuses the current Proportion. At 4:3 the offsets come to about
   /// 1.67 and 15.92.
   /// </summary>
   private void CheckResolutionTest(int _Var)
      {
         if(_Var ==1) {Proportion = 1.7777778f;}   // 16:9 - 16/9
         if(_Var ==2) {Proportion = 1.3333334f;}       // 4:3 - 4/3
         if(_Var ==3) {Proportion = 2.3703704f;}     // 21:9 - 21/9
         if(_Var ==4) {Proportion = 3.5555556f;}     // Dual Monitors 2Row vertical
      
         LeftBlockOffset = Proportion * Proportion * Proportion * Proportion * -0.2f + 2.3f;
         RightBlockOffset = Proportion * Proportion * Proportion * (0.6f) + (14.5f);
         if (LeftBlockOffset <= -6) { LeftBlockOffset = -6; }
         if (RightBlockOffset >= 26) { RightBlockOffset = 26;}
         LeftBlock.localPosition =new Vector3(LeftBlockOffset,0,   1);
         RightBlock.localPosition = new Vector3(RightBlockOffset,0, 0);
      }

      /// <summary>
      /// Blocks gamepad and new-input healing only when both inventory opening and item taking are
      /// disabled; either one alone still allows it.
      /// </summary>
      private bool CanUseMedkit()
      {
         if (!CanInventar && !CanTakeItem) { return false; }  
         return true;
      }
      /// <summary>
      /// Runs the whole input loop each frame: timers and list scrolling, the use bar, the hand
      /// layer weight, reload, heal, the menu-close latch, opening and closing, in-inventory
      /// navigation, overlay fading, quick-select while closed, flashlight, the drone lerp and the
      /// smoke trails. Most blocks branch three ways: legacy Input axes when NewGamepadInput is
      /// off, GamePad_Manager when New_Input_Mode is off, or the controlsNew actions.
      /// </summary>
      private void Update()
      {
         // The detector camera stays disabled and is rendered by hand every 0.2 seconds instead of
         // every frame.
         if(DetectorState)
         {
            CameraDetectorUp -= Time.deltaTime;
            if(CameraDetectorUp <= 0){UpdateDetectorCamera();
               CameraDetectorUp = 0.2f;}
         }
         
         // While the inventory is open, the health HUD and the low-pass state refresh every 0.5
         // seconds.
         if (InventarOn)
         {
            IconUpdateTimer -= Time.deltaTime;
            if (IconUpdateTimer <= 0)
            {
               Heal_Param_Set();
               Player_Controller.InventarLowPass();
               IconUpdateTimer = 0.5f;
            }
         }

         if (InventarOn && !InventPause)
         {
            
            //Inventar
            if (MenuID == 1 || MenuID == 2)
            {
               // Wheel up moves the list selection up and wheel down moves it down; the 0.1
               // threshold ignores small axis values.
               MouseScroll = Input.GetAxis(Player_Controller.KeyManager.MouseScrollWheel);
               if (MouseScroll >= 0.1f)
               {
                  Up();
                  MouseScroll = 0;
               }
               if (MouseScroll <= -0.1f)
               {
                  Down();
                  MouseScroll = 0;
               }
            }

            // On the quick-select page the wheel only moves ScrollID through 0 to 4 with wrap;
            // ScrollItems is not called from here.
            if (MenuID == 0)
            {
               MouseScroll = Input.GetAxis(Player_Controller.KeyManager.MouseScrollWheel);
               if (MouseScroll >= 0.1f)
               {
                  ScrollID++;
                  if (ScrollID >= 5)
                  {
                     ScrollID = 0;
                  }
                  MouseScroll = 0;
               }
               if (MouseScroll <= -0.1f)
               {
                  ScrollID--;
                  if (ScrollID <= -1)
                  {
                     ScrollID = 4;
                  }
                  MouseScroll = 0;
               }
            }
            
            //ScrollUse
            if (!Player_Controller.KeyManager.NewGamepadInput)
            {
               // Holding use fills the use bar while it is shown and not paused; releasing resets
               // it.
               if (Input.GetButton(Player_Controller.KeyManager.Enter) || Input.GetKey(Player_Controller.KeyManager.EnterKey))
               {
                  if (Use_Block.activeSelf && !UseItemPause) {UseShkala_Plus();}
               }
               if (Input.GetButtonUp(Player_Controller.KeyManager.Enter) || Input.GetKeyUp(Player_Controller.KeyManager.EnterKey))
               {
                  UseShkala_Def();
               }
            }
            else
            {
               if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(
                         Player_Controller.KeyManager.GP_UseButton, PlayerIndex.One) ||
                      (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()) ||
                      Input.GetKey(Player_Controller.KeyManager.EnterKey)))
               {
                  if (Use_Block.activeSelf && !UseItemPause) { UseShkala_Plus(); }
               }
               if (Input.GetKeyUp(Player_Controller.KeyManager.EnterKey))
               {
                  UseShkala_Def();
               }
               // The gamepad release is detected on the first frame the use button is up, so the
               // bar resets once instead of every frame.
               if ((!Player_Controller.KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(
                         Player_Controller.KeyManager.GP_UseButton, PlayerIndex.One)) ||
                  (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerUse.IsPressed()))
               {
                  if (UseButtonUpState == false) { UseShkala_Def(); }
                  UseButtonUpState = true;
               }
               else
               {
                  UseButtonUpState = false;
               }
            }

         }

         // The two conditions are exact opposites, so one of them runs each frame: the weight
         // rises at rate 6 with a key, book, projector, panel or medkit in hand and falls at rate
         // 3 without.
         if (KeyState || BookState || CameraProjector || HandsShitok || MedicState)
         {
            KeyAnimLayer = Mathf.Lerp(KeyAnimLayer, 1, Time.deltaTime * 6);
            Player_Controller.HandsAnimator.SetLayerWeight(1, KeyAnimLayer);
         }
         if (!KeyState && !BookState && !CameraProjector && !HandsShitok && !MedicState)
         {
            KeyAnimLayer = Mathf.Lerp(KeyAnimLayer, 0, Time.deltaTime * 3);
            Player_Controller.HandsAnimator.SetLayerWeight(1, KeyAnimLayer);
         }

         if (!Player_Controller.KeyManager.NewGamepadInput)
         {
            if (Input.GetKeyDown(Player_Controller.KeyManager.ReloadKey) || Input.GetButtonDown(Player_Controller.KeyManager.Reload_Gamepad))
            {
               ReloadWeapon();
            }
         }
         else
         {
            // Reloading is ignored while the time scale is below 0.2.
            if (Input.GetKeyDown(Player_Controller.KeyManager.ReloadKey) && Time.timeScale >= 0.2f) { ReloadWeapon();}
            
            if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(Player_Controller.KeyManager.GP_ReloadButton, PlayerIndex.One)) ||
                (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerReload.IsPressed()))
            {
               // Only the frame the button goes down starts a reload.
               if (ReloadButtonState == false && Time.timeScale >= 0.2f) { ReloadWeapon();}
               ReloadButtonState = true;
            }
            else
            {
               ReloadButtonState = false;
            }
         }

         if (!Player_Controller.KeyManager.NewGamepadInput)
         {
            if (Input.GetKey(Player_Controller.KeyManager.Medic_Act_Key) || Input.GetButton(Player_Controller.KeyManager.Medic_Act_Gamepad))
            {
               MedicUse();
            }
            // The legacy path resets progress when the M key is released.
            if (Input.GetKeyUp(KeyCode.M))
            {
               MedicActTimer = 0;
            }
         }
         else
         {
            
            if (Input.GetKey(Player_Controller.KeyManager.Medic_Act_Key) ||
                (!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.B, PlayerIndex.One)) ||
                (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerHeal.IsPressed()))
            {
               // New-input healing also requires CanUseMedkit; the legacy branch above does not
               // check it.
               if(CanUseMedkit()) {MedicUse();}
            }

            if (Input.GetKeyUp(Player_Controller.KeyManager.Medic_Act_Key))
            {
               MedicReset();
            }
            if ((!Player_Controller.KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(CButton.B, PlayerIndex.One)) ||
                (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerHeal.IsPressed()))
            {
               if (MedicUpButtonState == false) { MedicReset();}
               MedicUpButtonState = true;
            }
            else
            {
               MedicUpButtonState = false;
            }
         }

         //Invent Activity
         if (!Player_Controller.KeyManager.NewGamepadInput)
         {
            // Releasing the inventory key outside the menu sets Invent_CanAfterMenu, which the
            // open checks require; Invent_CanAfterMenu_Timer sets it as well.
            if ((Input.GetKeyUp(Player_Controller.KeyManager.InventarKey) ||
                 Input.GetButtonUp(Player_Controller.KeyManager.Invent_Gamepad)) &&
                !Player_Controller.Menu_Script.Menu_On)
            {
               Invent_CanAfterMenu = true;
            }
         }
         else
         {
            if (Input.GetKeyUp(Player_Controller.KeyManager.InventarKey) && !Player_Controller.Menu_Script.Menu_On) { Invent_CanAfterMenu = true; }
            if ((!Player_Controller.KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(CButton.Back, PlayerIndex.One)) ||
                (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerInventar.IsPressed()))
            {
               if (InventUpButtonState == false && !Player_Controller.Menu_Script.Menu_On) { Invent_CanAfterMenu = true;}
               InventUpButtonState = true;
            }
            else
            {
               InventUpButtonState = false;
            }
         }
         
         
         // Invent On/Off
         if (!Player_Controller.KeyManager.NewGamepadInput)
         {
            // The legacy path is hold-to-open: while the key or button is held and allowed, the
            // first character opens the inventory and the second raises the tracker. Otherwise
            // both are closed on every frame.
            if ((Input.GetKey(Player_Controller.KeyManager.InventarKey) && CanInventar && !Player_Controller.MenuPause && !Player_Controller.Photomode_Mode) ||
                (Input.GetButton(Player_Controller.KeyManager.Invent_Gamepad) && CanInventar && !Player_Controller.MenuPause && !Player_Controller.Photomode_Mode))
            {
               if(Player_Controller.Menu_Script.Menu_On == false && Invent_CanAfterMenu)
               {
                  if (Player_Controller.Player_ID == 0)
                  {
                     Invent_On_Func();
                  }
                  //WormAlive
                  if(Player_Controller.Player_ID == 1)
                  {
                     // The second character has no inventory. The same input raises the tracker,
                     // sets camera layer 2 to full weight and updates the target readout.
                     Killer_HandBiperOn_Func();
                     if (!Player_Controller.Menu_Script.CutSceneOn && !PlayerBusy)
                     {
                        Player_Controller.AnimatorCamera.SetBool("Hand_Bool", true);
                        layerLerp = 1;
                        Player_Controller.AnimatorCamera.SetLayerWeight(2, layerLerp);
                        Biper_Target_Detect();
                     }
                  }
               }
            }
            else
            {
               if (Player_Controller.Player_ID == 0)
               {
                  Invent_Off_Func();
               }
               if(Player_Controller.Player_ID == 1)
               {
                  Killer_HandBiperOff_Func();
                  if (!Player_Controller.Menu_Script.CutSceneOn && !PlayerBusy)
                  {
                     Player_Controller.AnimatorCamera.SetBool("Hand_Bool", false);
                     // Layer 2 eases out at rate 1 instead of turning off at once.
                     layerLerp = Mathf.Lerp(layerLerp, 0, Time.deltaTime);
                     Player_Controller.AnimatorCamera.SetLayerWeight(2, layerLerp);
                  }
               }
            }
         }
         else  // NEW INPUT
         {
            // Hold mode with new input also needs CheckBlack_Proverka on the player controller to
            // return true before opening.
            if (HoldButtonMode)
            {
               if (CanInventar && !Player_Controller.MenuPause &&
                   ((Input.GetKey(Player_Controller.KeyManager.InventarKey)) ||
                    (!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.Back, PlayerIndex.One)) ||
                    (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerInventar.IsPressed())))
               {
                  if (Player_Controller.Menu_Script.Menu_On == false && Invent_CanAfterMenu && Player_Controller.CheckBlack_Proverka())
                  {
                     if (Player_Controller.Player_ID == 0)
                     {
                        Invent_On_Func();
                     }
                     if (Player_Controller.Player_ID == 1)
                     {
                        Killer_HandBiperOn_Func();
                        if (!Player_Controller.Menu_Script.CutSceneOn && !PlayerBusy)
                        {
                           Player_Controller.AnimatorCamera.SetBool("Hand_Bool", true);
                           layerLerp = 1;
                           Player_Controller.AnimatorCamera.SetLayerWeight(2, layerLerp);
                           Biper_Target_Detect();
                        }
                     }
                  }
               }
               else
               {
                  if (Player_Controller.Player_ID == 0)
                  {
                     // Requests the close sound for this close; Invent_Off_Func clears the request
                     // itself, so later frames do not repeat it.
                     InventarOff_soundPlay = true;
                     Invent_Off_Func();
                  }
                  if (Player_Controller.Player_ID == 1)
                  {
                     Killer_HandBiperOff_Func();
                     if (!Player_Controller.Menu_Script.CutSceneOn && !PlayerBusy)
                     {
                        Player_Controller.AnimatorCamera.SetBool("Hand_Bool", false);
                        layerLerp = Mathf.Lerp(layerLerp, 0, Time.deltaTime);
                        Player_Controller.AnimatorCamera.SetLayerWeight(2, layerLerp);
                     }
                  }
               }
               
            }

            // Toggle mode. The second character's tracker still follows the held input, while the
            // first character's inventory flips InventarOnCash on each keyboard press or gamepad
            // press edge.
            if (!HoldButtonMode)
            {
               if (Player_Controller.Player_ID == 1)
               {
                  if (CanInventar && !Player_Controller.MenuPause && !Player_Controller.Photomode_Mode &&
                      ((Input.GetKey(Player_Controller.KeyManager.InventarKey)) ||
                       (!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.Back, PlayerIndex.One)) ||
                       (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerInventar.IsPressed())))
                  {
                     if (Player_Controller.Menu_Script.Menu_On == false && Invent_CanAfterMenu && Player_Controller.CheckBlack_Proverka() &&
                         !Player_Controller.Menu_Script.CutSceneOn && !PlayerBusy)
                     {
                        Killer_HandBiperOn_Func();
                        layerLerp = 1;
                        Player_Controller.AnimatorCamera.SetLayerWeight(2, layerLerp);
                        Biper_Target_Detect();
                     }
                  }
                  else
                  {
                     Killer_HandBiperOff_Func();
                  }
                  // A cutscene or busy state forces the tracker down even while the input is held.
                  if (Player_Controller.Menu_Script.CutSceneOn || PlayerBusy)
                  {
                     Killer_HandBiperOff_Func();
                  }
               }
               
                  // Closing here also hides the overlay GUI and disables its camera at once,
                  // instead of waiting for the fade.
                  if (Input.GetKeyDown(Player_Controller.KeyManager.InventarKey) && CanInventar && !Player_Controller.MenuPause &&
                      !Player_Controller.Photomode_Mode && Player_Controller.Player_ID==0 && !Player_Controller.Menu_Script.Menu_On && Invent_CanAfterMenu &&
                      Player_Controller.CheckBlack_Proverka())
                  {
                     InventarOnCash = !InventarOnCash;
                     if (InventarOnCash)
                     {
                        Invent_On_Func();
                     }

                     if (!InventarOnCash)
                     {
                        InventarOff_soundPlay = true;
                        Invent_Off_Func();
                        Inventar_GO_Off();
                        CameraInventar[0].enabled = false;
                     }
                  }
                  if (CanInventar && !Player_Controller.MenuPause && !Player_Controller.Photomode_Mode && !Player_Controller.Menu_Script.Menu_On &&
                      Invent_CanAfterMenu && Player_Controller.CheckBlack_Proverka())
                  {
                     if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.Back, PlayerIndex.One)) ||
                         (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerInventar.IsPressed()))
                     {
                        // InventUpButtonStateNew makes a held gamepad button toggle only once.
                        if (InventUpButtonStateNew == false && Player_Controller.Player_ID == 0)
                        {
                           InventarOnCash = !InventarOnCash;
                           if (InventarOnCash)
                           {
                              Invent_On_Func();
                           }

                           if (!InventarOnCash)
                           {
                              Invent_Off_Func();
                              Inventar_GO_Off();
                              CameraInventar[0].enabled = false;
                           }
                        }
                        InventUpButtonStateNew = true;
                     }
                     else
                     {
                        InventUpButtonStateNew = false;
                     }
                  }
               
            }
             
         }

         // In-inventory controls, skipped during InventPause.
         if (InventarOn && !InventPause)
         {
            //PressingButtonBlock
            if (!Player_Controller.KeyManager.NewGamepadInput)
            {
               if (Input.GetButtonDown(Player_Controller.KeyManager.Inventar_List) ||
                   Input.GetKeyDown(Player_Controller.KeyManager.Probel))
               {
                  // Space or the list button cycles the page.
                  InventarShangeBlock();
               }
            }
            else
            {
               if (Input.GetKeyDown(Player_Controller.KeyManager.Probel))
               {
                  InventarShangeBlock();
               }
               if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.RB, PlayerIndex.One)) ||
                   (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.Menu_System.RightButton.IsPressed()))
               {
                  if (Invent_List_ButtonState == false) { InventarShangeBlock(); }
                  Invent_List_ButtonState = true;
               }
               else
               {
                  Invent_List_ButtonState = false;
               }
            }
            
            if (!Player_Controller.KeyManager.NewGamepadInput)
            {
               // Legacy Back on the quick-select page puts the held item away.
               if (Input.GetButtonDown(Player_Controller.KeyManager.Back) && MenuID == 0 && !PlayerBusy)
               {
                  InventarReset();
               }
            }
            //PressingButtonPoiskByItems
            if (!Player_Controller.KeyManager.NewGamepadInput)
            {
               // Each axis past SensAxis (0.5 by default) fires its direction once; the matching
               // ...Mov flag blocks repeats until the axis returns.
               if (Input.GetAxis(Player_Controller.KeyManager.UpDown) >= SensAxis)
               {
                  if (UpMov == false)
                  {
                     Up();
                  }

                  UpMov = true;
               }
               else
               {
                  UpMov = false;
               }

               if (Input.GetAxis(Player_Controller.KeyManager.UpDown) <= -SensAxis)
               {
                  if (DownMov == false)
                  {
                     Down();
                  }

                  DownMov = true;
               }
               else
               {
                  DownMov = false;
               }

               if (Input.GetAxis(Player_Controller.KeyManager.LeftRight) >= SensAxis)
               {
                  if (RightMov == false)
                  {
                     Right();
                  }

                  RightMov = true;
               }
               else
               {
                  RightMov = false;
               }

               if (Input.GetAxis(Player_Controller.KeyManager.LeftRight) <= -SensAxis)
               {
                  if (LeftMov == false)
                  {
                     Left();
                  }

                  LeftMov = true;
               }
               else
               {
                  LeftMov = false;
               }
            }
            else
            {
               Vector2 direction = Vector2.zero;
               if (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null)
               {
                  // The new input system supplies both axes from one MenuSelect vector.
                  direction = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
               }
               if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= SensAxis) ||
                   (Player_Controller.KeyManager.New_Input_Mode && direction.y >= SensAxis))
               {
                  if (UpMov == false)
                  {
                     Up();
                  }

                  UpMov = true;
               }
               else
               {
                  UpMov = false;
               }

               if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= -SensAxis) ||
                   (Player_Controller.KeyManager.New_Input_Mode && direction.y <= -SensAxis))
               {
                  if (DownMov == false)
                  {
                     Down();
                  }

                  DownMov = true;
               }
               else
               {
                  DownMov = false;
               }

               if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= SensAxis) ||
                   (Player_Controller.KeyManager.New_Input_Mode && direction.x >= SensAxis))
               {
                  if (RightMov == false)
                  {
                     Right();
                  }

                  RightMov = true;
               }
               else
               {
                  RightMov = false;
               }

               if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -SensAxis) ||
                   (Player_Controller.KeyManager.New_Input_Mode && direction.x <= -SensAxis))
               {
                  if (LeftMov == false)
                  {
                     Left();
                  }

                  LeftMov = true;
               }
               else
               {
                  LeftMov = false;
               }
            }
            //For Keyboard Kremp
            if (MenuID == 1 || MenuID == 2)
            {
               // Arrow keys give single steps on the list pages; left and right change settings
               // only on the item page.
               if (Input.GetKeyDown(Player_Controller.KeyManager.UpKey))
               {
                  Up();
               }

               if (Input.GetKeyDown(Player_Controller.KeyManager.DownKey))
               {
                  Down();
               }
            }
            if (MenuID == 1)
            {
               if (Input.GetKeyDown(Player_Controller.KeyManager.LeftKey))
               {
                  Left();
               }

               if (Input.GetKeyDown(Player_Controller.KeyManager.RightKey))
               {
                  Right();
               }
            }

            //INVENTAR_LEFT
            Vector2 direction2 = Vector2.zero;
            if (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null)
            {
               direction2 = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
            }
            if (!Player_Controller.KeyManager.NewGamepadInput)
            {
               // Holding left with a firearm out charges the weapon switch through SwitchGunFunc.
               if (Input.GetKey(Player_Controller.KeyManager.LeftKey) || Input.GetAxis(Player_Controller.KeyManager.LeftRight) <= -SensAxis)
               {
                  if (MenuID == 0 && !Inventar_ItemTakePause && (GunState || UziState))
                  {
                     SwitchGunFunc();
                  }
               }
            }
            else if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -SensAxis) ||
                (Player_Controller.KeyManager.New_Input_Mode && direction2.x <= -SensAxis))
            {
               if (MenuID == 0 && !Inventar_ItemTakePause)
               {
                  if (GunState || UziState)
                  {
                     SwitchGunFunc();
                  }
               }

            }
            if (!Player_Controller.KeyManager.NewGamepadInput)
            {
               // Once the axis is no longer held left, the switch timer is zeroed on that edge, so
               // separate short holds do not add up.
               if (Input.GetAxis(Player_Controller.KeyManager.LeftRight) >= -SensAxis)
               {
                  if (Left_Up == false)
                  {
                     SwitchGun_Reset_Func();
                  }

                  Left_Up = true;
               }
               else
               {
                  Left_Up = false;
               }
            }
            else if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= -SensAxis) || (Player_Controller.KeyManager.New_Input_Mode && direction2.x >= -SensAxis))
            {
               if (Left_Up == false)
               {
                  SwitchGun_Reset_Func();
               }

               Left_Up = true;
            }
            else
            {
               Left_Up = false;
            }
            // The keyboard left key also zeroes the switch timer when released.
            if (Input.GetKeyUp(Player_Controller.KeyManager.LeftKey))
            {
               SwitchGun_Reset_Func();
            }
            // The quick-select arrows fade from their glow back to grey at rate 10.
            foreach (SpriteRenderer spr in LeftInventStrelki)
            {
               spr.color = Color.Lerp(spr.color, InventarColorGrey, Time.deltaTime * 10);
            }
         }

         //Effects
         if (InventarOn)
         {
            // Opening fades the overlay in at rate 10 until blur passes 0.999. Closing fades the
            // tint at rate 10 and the blur at 20, and stops writing the materials once blur drops
            // below 0.001.
            if (InventarBlurMaterialFloat <= 0.999f)
            {
               InventarBlurMaterialFloat = Mathf.Lerp(InventarBlurMaterialFloat, 1, Time.deltaTime * 10);
               InventarColorFact = Color.Lerp(InventarColorFact, InventarColorOn, Time.deltaTime * 10);
               InventarMaterial.SetColor("_Color", InventarColorFact);
               InventarTextMaterial.SetColor("_ColorBase", InventarColorFact);
               InventarBlurMaterial.SetFloat("_AlphaLevel",InventarBlurMaterialFloat);
               BlackBack.color = Color.Lerp(BlackBack.color, BlackColorOn, Time.deltaTime * 10);
            }
         }
         else
         {
            InventarColorFact =Color.Lerp(InventarColorFact, InventarColorOff, Time.deltaTime * 10);
            if (InventarBlurMaterialFloat >= 0.001f)
            {
               InventarBlurMaterialFloat = Mathf.Lerp(InventarBlurMaterialFloat, 0, Time.deltaTime * 20);
               InventarMaterial.SetColor("_Color", InventarColorFact);
               InventarTextMaterial.SetColor("_ColorBase", InventarColorFact);
               InventarBlurMaterial.SetFloat("_AlphaLevel",InventarBlurMaterialFloat);
               BlackBack.color = Color.Lerp(BlackBack.color, BlackColorOff, Time.deltaTime * 10);
            }
         }


         // Direct quick-select with the stick while the inventory is closed and the menu is not
         // open: up for the tool, right for the detector, left for the firearm, down for the
         // drone, each once per push with a 0.4 threshold.
         if (Player_Controller.Menu_Script && !Player_Controller.Menu_Script.Menu_On)
         {
            Vector2 direction3 = Vector2.zero;
            if (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null)
            {
               direction3 = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
            }
            if (((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= 0.4f) || (Player_Controller.KeyManager.New_Input_Mode && direction3.y >= 0.4f)) &&
                InventarOn == false)
            {
               if (UpItemButton == false && !Inventar_ItemTakePause)
               {
                  if (!ToolState) { StartCoroutine(Inventar_ItemTakePause_Cor(1));}
                  UpItemTake();
               }

               UpItemButton = true;
            }
            else
            {
               UpItemButton = false;
            }

            if (((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.4f) || (Player_Controller.KeyManager.New_Input_Mode && direction3.x >= 0.4f)) &&
                InventarOn == false)
            {
               if (DownItemButton == false && !Inventar_ItemTakePause)
               {
                  if (!DetectorState) { StartCoroutine(Inventar_ItemTakePause_Cor(1));}
                  DownItemTake();
               }

               DownItemButton = true;
            }
            else
            {
               DownItemButton = false;
            }

            if (((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.4f) ||
                 (Player_Controller.KeyManager.New_Input_Mode && direction3.x <= -0.4f)) && InventarOn == false)
            {
               if (LeftItemButton == false && !Inventar_ItemTakePause)
               {
                  if (!GunState && !UziState) { StartCoroutine(Inventar_ItemTakePause_Cor(1));}
                  LeftItemTake();
               }

               LeftItemButton = true;
            }
            else
            {
               LeftItemButton = false;
            }

            if (((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= -0.4f) ||
                 (Player_Controller.KeyManager.New_Input_Mode && direction3.y <= -0.4f)) && InventarOn == false)
            {
               // The drone is refused in a boat, car or cutscene.
               if (RightItemButton == false && !Player_Controller.InBoat && !Player_Controller.Menu_Script.CutSceneOn && !Player_Controller.InCar)
               {
                  //DronReturn
                  if (DronSignal && !Inventar_ItemTakePause)
                  {
                     if (!DronState) {StartCoroutine(Inventar_ItemTakePause_Cor(1));}
                     RightItemTake(0);
                  }
                  if (!DronSignal && DronSignalOff_Text && !PlayerBusy)
                  {
                     StartCoroutine(DronSignalOff());
                  }
               }
               RightItemButton = true;
            }
            else
            {
               RightItemButton = false;
            }
            if (!Player_Controller.Menu_Script.CutSceneOn)
            {
               if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -SensAxis) ||
                   (Player_Controller.KeyManager.New_Input_Mode && direction3.x <= -SensAxis))
               {
                  if (InventarOn == false && !Inventar_ItemTakePause)
                  {
                     if (GunState || UziState)
                     {
                        SwitchGunFunc();
                     }
                  }
               }
            }

            // As in the open inventory, the switch timer is zeroed on the frame the stick leaves
            // the left side.
            if (((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= -SensAxis) ||
                 (Player_Controller.KeyManager.New_Input_Mode && direction3.x >= -SensAxis)) && InventarOn == false)
            {
               if (LeftUpItemButton == false)
               {
                  SwitchGun_Reset_Func();
               }

               LeftUpItemButton = true;
            }
            else
            {
               LeftUpItemButton = false;
            }
            
            // Gamepad Back. If a medkit is usable and not yet charging, the held item is
            // remembered for four seconds so a heal started right after draws it again; then the
            // item is put away unless the first half of the take pause is running.
            if (!Player_Controller.Menu_Script.BackButtonPause)
            {
               if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.B, PlayerIndex.One)) ||
                   (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.Menu_System.BackButton.IsPressed()))
               {
                  if (BackButtonState == false && !PlayerBusy && !Player_Controller.Menu_Script.CutSceneOn && !ReloadGunState && !ReloadUziState)
                  {
                     if (!MedicState && MedicActTimer <= 0.1f && MedicPack >= 1 && Heal <= 98f)
                     {
                        // Any earlier memory coroutine is stopped first, so its four-second clear
                        // cannot wipe the new value early.
                        Corutine_Stop();
                        beforeMedCoroutine = StartCoroutine(Gamepad_BeforeMed_ItemSave());
                     }
                     if (!Inventar_ItemTakePause_ForRes)
                     {
                        // Only an actual put-away starts the 0.8 second lock; with empty hands the
                        // reset still runs, but without a pause.
                        if (Check_Hand_NotPust())
                        {
                           StartCoroutine(Inventar_ItemTakePause_Cor(0));
                        }
                        InventarReset();
                     }
                  }
                  BackButtonState = true;
               }
               else
               {
                  BackButtonState = false;
               }
            }
            //NEED KEYBOARD INPUTS
            if (!Player_Controller.Menu_Script.CutSceneOn)
            {
               //Segment/////////////////////////
               if (Input.GetKeyDown(KeyCode.Alpha2) && !Inventar_ItemTakePause)
               {
                  // Number keys 2, 3, 5 and 4 draw the tool, detector, firearm and drone directly,
                  // whether or not the inventory is open; holding 5 with a firearm out also
                  // charges the weapon switch.
                  if (!ToolState) { StartCoroutine(Inventar_ItemTakePause_Cor(1));}
                  UpItemTake();
               }
               //Kvadrat
               if (Input.GetKeyDown(KeyCode.Alpha3) && !Inventar_ItemTakePause)
               {
                  if (!DetectorState) { StartCoroutine(Inventar_ItemTakePause_Cor(1));}
                  DownItemTake();
               }

               if (Input.GetKeyDown(KeyCode.Alpha5) && !Inventar_ItemTakePause)
               {
                  if (!GunState && !UziState) { StartCoroutine(Inventar_ItemTakePause_Cor(1));}
                  LeftItemTake();
               }

               if (Input.GetKeyDown(KeyCode.Alpha4) && !Player_Controller.InBoat && !Player_Controller.Menu_Script.CutSceneOn && !Player_Controller.InCar)
               {
                  //DronReturn
                  if (DronSignal && !Inventar_ItemTakePause)
                  {
                     if (!DronState) {StartCoroutine(Inventar_ItemTakePause_Cor(1));}
                     RightItemTake(0);
                  }
                  // The key path also checks drone ownership and CanTakeItem before the no-signal
                  // feedback.
                  if (!DronSignal && DronSignalOff_Text && !PlayerBusy && ItemsAll[3] && CanTakeItem)
                  {
                     StartCoroutine(DronSignalOff());
                  }
               }

               if (Input.GetKey(KeyCode.Alpha5) && !Inventar_ItemTakePause)
               {
                  if (GunState || UziState)
                  {
                     SwitchGunFunc();
                  }
               }
            }

            if (Input.GetKeyUp(KeyCode.Alpha5))
            {
               SwitchGun_Reset_Func();
            }

            // The put-away key follows the same rules as gamepad Back, without the medkit memory.
            if ((Input.GetKeyDown(Player_Controller.KeyManager.ItemOff)) && !PlayerBusy && !Player_Controller.Menu_Script.CutSceneOn && !ReloadGunState && !ReloadUziState && !Inventar_ItemTakePause_ForRes)
            {
               if (Check_Hand_NotPust())
               {
                  StartCoroutine(Inventar_ItemTakePause_Cor(0));
               }
               InventarReset();
            }
         }

         //Flashlight
         if (Phonar && !DronState && !Player_Controller.InCar && !Player_Controller.Menu_Script.CutSceneOn && !Player_Controller.DamageController.Dead)
         {
            // The flashlight toggles only when owned, and not while flying the drone, driving, in
            // a cutscene or dead; gamepad presses count once per press.
            if (!Player_Controller.KeyManager.NewGamepadInput)
            {
               if (Input.GetKeyDown(Player_Controller.KeyManager.FlashlightKey) || Input.GetButtonDown(Player_Controller.KeyManager.Flashlight_Gamepad))
               {
                  FlashlightFunc();
               }
            }
            else
            {
               if (Input.GetKeyDown(Player_Controller.KeyManager.FlashlightKey)) { FlashlightFunc();}
               if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.RT, PlayerIndex.One)) ||
                   (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerLight.IsPressed()))
               {
                  if (!FlashButtonState) { FlashlightFunc(); }
                  FlashButtonState = true;
               }
               else
               {
                  FlashButtonState = false;
               }
            }
         }

         if (DronLerp)
         {
            // Eases the drone toward its launch point at rate 1.3 during the scripted first start.
            DronGO.transform.position = Vector3.Lerp(DronGO.transform.position, DronInstanteTR.position, Time.deltaTime * 1.3f);
         }

         //White Condens
         if (Condens_PowerGO.activeSelf)
         {
            // The HUD energy readout refreshes every frame while it is shown.
            Condens_Power_Indikator_Set();
         }
         
         // Both trails decay whenever either firearm is out. Every 0.08 seconds their alpha is
         // written to the material and the line renderer is switched on or off.
         if (GunState || UziState)
         {
            GunSmoke_TrailMat_Level = Mathf.Lerp(GunSmoke_TrailMat_Level, GunSmoke_TrailMat_Level_Ref, Time.deltaTime);
            // The reference drops by one unit per second until it falls under 0.004.
            if (GunSmoke_TrailMat_Level_Ref >= 0.004) { GunSmoke_TrailMat_Level_Ref -= Time.deltaTime;}
            GunSmoke_Trail_Timer -= Time.deltaTime;
            if (GunSmoke_Trail_Timer <= 0)
            {
               CheckGunSmoke_Trail();
               GunSmoke_Trail_Timer = 0.08f;
            }
            UziSmoke_TrailMat_Level = Mathf.Lerp(UziSmoke_TrailMat_Level, UziSmoke_TrailMat_Level_Ref, Time.deltaTime);
            if (UziSmoke_TrailMat_Level_Ref >= 0.004) { UziSmoke_TrailMat_Level_Ref -= Time.deltaTime;}
            UziSmoke_Trail_Timer -= Time.deltaTime;
            if (UziSmoke_Trail_Timer <= 0)
            {
               CheckUziSmoke_Trail();
               UziSmoke_Trail_Timer = 0.08f;
            }
         }
      }

      /// <summary>
      /// True when any of the six drawable items is held; decides whether a put-away earns the 0.8
      /// second lock.
      /// </summary>
      public bool Check_Hand_NotPust()
      {
         return GunState || UziState || DronState || ToolState || SnowState || DetectorState;
      }
   /// <summary>
   /// Sphere-casts with radius 0.2 upward along the camera's local up, 0.65 long standing or 1.65
   /// sitting, against DronlayerMask. An already active drone passes regardless of the cast;
   /// otherwise a hit plays the no-power sound and blocks the launch.
   /// </summary>
   private bool CheckDroneRaycast()
   {
      if(Player_Controller.SitState)
      {
         hitDron_Dist = 1.65f;
      }
      else
      {
         hitDron_Dist = 0.65f;
      }
      bool CheckDron = Physics.SphereCast(Player_Controller.PlayerCamera_TR.position, 0.2f, Player_Controller.PlayerCamera_TR.TransformDirection(Vector3.up), out hitDron, hitDron_Dist, DronlayerMask);
      
      if (Dron_Control && Dron_Control.gameObject.activeSelf)
      {
         return true;
      }
      
      if(CheckDron)
      {
         Player_Controller.Player_SoundController.NoPowerSound();
         return false;
      }
      return true;
   }

   /// <summary>
   /// Cycles the page 0, 1, 2 and back to 0, lays it out with a beep, hides the condensator glow
   /// and refreshes the row colours. ButtonMenuBool simply flips on each call.
   /// </summary>
   public void InventarShangeBlock()
   {
      ButtonMenuBool = !ButtonMenuBool;
      MenuID++;
      if (MenuID >= 3)
      {
         MenuID = 0;
      }
      MenuButtonSet(true);
      Condens_Glow.SetActive(false);
      CheckItemColor();
   }

   /// <summary>
   /// Writes the trail alpha as level times 0.4 and shows the line renderer only from alpha 0.005,
   /// that is level 0.0125; a level of 1 gives alpha 0.4.
   /// </summary>
   public void CheckGunSmoke_Trail()
   {
      GunSmokeColor = Color.white;
      GunSmokeColor.a = GunSmoke_TrailMat_Level * 0.4f;
      GunSmoke_TrailMat.SetColor("_TintColor",GunSmokeColor);
      if (GunSmokeColor.a >= 0.005f)
      {
         GunSmokeTrail_LineRender.enabled = true;
      }
      else
      { GunSmokeTrail_LineRender.enabled = false; }
   }

   /// <summary>
   /// Clears the pistol trail at once; LeftItemTake calls this and the uzi version on every firearm
   /// draw.
   /// </summary>
   public void GunSmoke_Trail_Null()
   {
      GunSmoke_TrailMat_Level = 0;
      GunSmoke_TrailMat_Level_Ref = 0;
      GunSmokeColor = Color.white;
      GunSmokeColor.a = 0;
      GunSmoke_TrailMat.SetColor("_TintColor", GunSmokeColor);
   }
   
   public void CheckUziSmoke_Trail()
   {
      UziSmokeColor = Color.white;
      UziSmokeColor.a = UziSmoke_TrailMat_Level * 0.4f;
      UziSmoke_TrailMat.SetColor("_TintColor",UziSmokeColor);
      if (UziSmokeColor.a >= 0.005f)
      {
         UziSmokeTrail_LineRender.enabled = true;
      }
      else
      { UziSmokeTrail_LineRender.enabled = false; }
   }

   public void UziSmoke_Trail_Null()
   {
      UziSmoke_TrailMat_Level = 0;
      UziSmoke_TrailMat_Level_Ref = 0;
      UziSmokeColor = Color.white;
      UziSmokeColor.a = 0;
      UziSmoke_TrailMat.SetColor("_TintColor", UziSmokeColor);
   }

   /// <summary>
   /// Updates the inventory energy text when the inventory is open or when _Hard forces it, as
   /// Invent_On_Func does before InventarOn is set.
   /// </summary>
   public void Indication_Text_Invent_Update(bool _Hard)
   {
      if (InventarOn | _Hard)
      {
         Indication_Text_Invent.text =
            Convert.ToString(Mathf.Round(CondensatorPower)) + " /100";
      }
   }
   /// <summary>
   /// Opens the inventory unless a cutscene is playing. The heavier setup of texts, icons,
   /// parameters, resolution, counters and sounds runs only on the change from closed to open, so
   /// hold mode can call this every frame.
   /// </summary>
   public void Invent_On_Func()
   {
      if (!Player_Controller.Menu_Script.CutSceneOn)
      {
         if (InventarOn == false)
         {
            // On Steam Deck the indicator block is scaled to 1.16; it is written only when it
            // differs.
            if (Player_Controller.Menu_Script && Player_Controller.Menu_Script.SteamDeck == 1)
            {
               Vector3 _TR = Indication_TR.localScale;
               if (_TR.x != 1.16f || _TR.y != 1.16f || _TR.z != 1.16f) { Indication_TR.localScale = new Vector3(1.16f, 1.16f,1.16f);}
            }
            // Sorting order -2 puts the blur canvas above its closed order of -30.
            InventBlurCanvas.sortingOrder = -2;
            // Both energy indicators show only when the condensator (slot 7) is owned.
            Indication_Energy.SetActive(ItemsAll[7]);
            Indication_Energy_Invent.SetActive(ItemsAll[7]);
            Indication_Text_Invent_Update(true);
            TextSet();
            IconsUpdate();
            UpdateInventarParameters();
            CheckResolution();
            Details_Himoz_Update();
            Player_Controller.InventarLowPass();
            Player_Controller.Player_SoundController.InventarOn_Sound();
         }
         // The camera and overlay GUI are enabled together whenever the camera is off, including a
         // reopen during the closing fade.
         if (!CameraInventar[0].enabled)
         {
            CameraInventar[0].enabled = true;
            Inventar_GO_On();
         }
         InventarOn = true;
         Heal_Param_Set();
         Stencil_CullingInventMat();
         // The fog is raised only if it is not already up, so the far plane is not set again each
         // frame.
         if (InventarOn && !Player_Controller.InventoryFog.activeSelf)
         {
            InventoryFog_On();
         }
         GC.Collect();
         InventarOnCash = true;
      }
   }

   /// <summary>
   /// Closes the inventory. On the change from open to closed it lowers the blur canvas, ends the
   /// low-pass, plays the close sound if requested and the overlay was still visible, lays out the
   /// page and resets the use bar. Then it returns to page 0 and restores camera range.
   /// </summary>
   public void Invent_Off_Func()
   {
      if (InventarOn == true)
      {
         InventBlurCanvas.sortingOrder = -30;
         Player_Controller.InventarLowPass_Off();
         if (InventarColorFact.a >= 0.3f && InventarOff_soundPlay) { Player_Controller.Player_SoundController.InventarOff_Sound();}
         MenuButtonSet(InventarOff_soundPlay);
         InventarOff_soundPlay = false;
         InventarOn = false;
         UseShkala_Def();
      }
      MenuID = 0;
      if (CameraInventar[0].enabled)
      {
         InventoryFog_Off();
         // The GUI and camera stay on until the tint alpha falls to 0.1, so repeated calls during
         // the fade finish the shutdown.
         if(MainInventarGUI.gameObject.activeSelf && InventarColorFact.a <= 0.1f)
         {
         Inventar_GO_Off();
         }
         if (InventarColorFact.a <= 0.1f) {CameraInventar[0].enabled = false;}
      }
      InventarOnCash = false;
   }

   /// <summary>
   /// Raises the tracker in the second character's hands and sends KillerDOF_On to the camera
   /// object; Killer_HandBiperOff_Func reverses both.
   /// </summary>
   public void Killer_HandBiperOn_Func()
   {
      Player_Controller.HandsKillerAnimator.SetBool("BiperLook", true);
      Player_Controller.PlayerCamera.gameObject.SendMessage("KillerDOF_On");
   }
   public void Killer_HandBiperOff_Func()
   {
      Player_Controller.HandsKillerAnimator.SetBool("BiperLook", false);
      Player_Controller.PlayerCamera.gameObject.SendMessage("KillerDOF_Off");
   }
   
   /// <summary>
   /// Realigns Gun_Switch_Bool with Gun_Type, so the next switch flips to the other weapon.
   /// </summary>
   public void SwitchGunRecalculate()
   {
      if (Gun_Type == 1)
      {
         Gun_Switch_Bool = true;
      }
      else
      {
         Gun_Switch_Bool = false;
      }
   }
   
   /// <summary>
   /// Called each frame the switch input is held. With both pistol and uzi owned, the timer grows
   /// by 1.4 per second and at 0.6, about 0.43 seconds, flips Gun_Type, refreshes icon and ammo
   /// text and restarts.
   /// </summary>
   public void SwitchGunFunc()
   {
      if (ItemsAll[5] && ItemsAll[16] && !InventPause)
      {
         Gun_SwitchTimer += Time.deltaTime * 1.4f;
         if (Gun_SwitchTimer >= 0.6f)
         {
            Gun_Switch_Bool = !Gun_Switch_Bool;
            if(Gun_Switch_Bool) {Gun_Type = 1;}
            else { Gun_Type = 0;}
            UpdateInventarParameters();
            Gun_SwitchTimer = 0;
         }
      }
      // Every call then draws the current type through LeftItemTake, so the new weapon comes out
      // right after the flip.
      LeftItemTake();
   }

   public void SwitchGun_Reset_Func()
   {
      Gun_SwitchTimer = 0;
   }
   
   /// <summary>
   /// Shows the detector models and sets its range from DetectorUpgrade: 0 gives level 1 (25 m)
   /// with contrast off, and 1 gives level 2 (50 m) with contrast on at 6. It plays the take and
   /// loop sounds.
   /// </summary>
   public void DetectorComponentsOn()
   {
      Player_Controller.MagnetGOFunc_Off_Detector();
      foreach (GameObject detector in DetectorComponents)
      {
         detector.SetActive(true);
      }

      // The camera stays disabled because Update renders it by hand every 0.2 seconds.
      DetectorCamera.enabled = false;
      if (DetectorUpgrade == 0)
      {
         DetectorUpgrade1_GO.SetActive(false);
         Detector_Dist = 0;
         DetectorContrastComp.enabled = false;
      }
      if (DetectorUpgrade == 1)
      {
         DetectorUpgrade1_GO.SetActive(true);
         Detector_Dist = 1;
         DetectorContrastComp.enabled = true;
         DetectorContrastComp.Yarkost = 6;
      }
      if (Detector_Dist == 0) { Detector_level_1();}
      if (Detector_Dist == 1) { Detector_level_2();}
      Player_Controller.Player_SoundController.Take_Item_Play(2);
      Player_Controller.Player_SoundController.Detector_Loop_Sound.Play();
   }

   /// <summary>
   /// Acts only if the first model is visible, so the off sound and loop stop do not repeat.
   /// </summary>
   public void DetectorComponentsOff()
   {
         if (DetectorComponents[0].activeSelf)
         {
            foreach (GameObject detector in DetectorComponents)
            {
               if (detector.activeSelf) { detector.SetActive(false);}
            }
            Player_Controller.Player_SoundController.Off_Item_Play(2);
            Player_Controller.Player_SoundController.Detector_Loop_Sound.Stop();
         }
   }

   /// <summary>
   /// Shows the tool and shows its upgrade part only when ToolUpgrade is 1.
   /// </summary>
   public void ToolComponentsOn()
   {
      Player_Controller.MagnetGOFunc_Off();
      foreach (GameObject tool in ToolComponents)
      {
         tool.SetActive(true);
      }
      if (ToolUpgrade == 0)
      {
         ToolUpgrade1_GO.SetActive(false);
      }
      if (ToolUpgrade == 1)
      {
         ToolUpgrade1_GO.SetActive(true);
      } 
      Player_Controller.Player_SoundController.Take_Item_Play(0);
   }
   
   /// <summary>
   /// Leaves the tool visible while PlayerVerstak is true; otherwise hides it once, with the off
   /// sound.
   /// </summary>
   public void ToolComponentsOff()
   {
      if (!PlayerVerstak)
      {
         if (ToolComponents[0].activeSelf)
         {
            foreach (GameObject tool in ToolComponents)
            {
               tool.SetActive(false);
            }
            Player_Controller.Player_SoundController.Off_Item_Play(0);
         }
      }
   }

   /// <summary>
   /// Hides every password object, reveals the one at MailText_Password if it is 0 or more, then
   /// renders the mail camera once.
   /// </summary>
   public void UpdateMailCamera()
   {
      foreach (GameObject go in MailText_Password_GO)
      {
         go.SetActive(false);
      }

      if (MailText_Password >= 0)
      {
         MailText_Password_GO[MailText_Password].SetActive(true);
      }
      MailCamera.Render();
   }
   
   /// <summary>
   /// Renders the detector camera once into its target texture.
   /// </summary>
   public void UpdateDetectorCamera()
   {
      DetectorCamera.Render();
   }

   /// <summary>
   /// Reads the lower-left 128 by 128 pixels of the detector render texture into
   /// destinationTexture. It then calls Detector_Bip once for each pixel whose red value is 0.5 or
   /// more.
   /// </summary>
   public void Check_DetectorTexture()
   {
      RenderTexture.active = DetectorCamera_Texture;
      destinationTexture.ReadPixels(new Rect(0,0, 128, 128),0,0);
      destinationTexture.Apply();
      Color[] grayscale = destinationTexture.GetPixels(0,0, 128, 128);
      for (int i = 0; i < grayscale.Length; i++)
      {
         if (grayscale[i].r >= 0.5f)
         {
            Player_Controller.Player_SoundController.Detector_Bip();
         }
      }
   }

   /// <summary>
   /// Shows the weapon switch prompt: gamepad sprite 15, or the text "5" that matches the number
   /// key handled in Update.
   /// </summary>
   public void SwitchButtonGun_Icon()
   {
      if (Player_Controller.KeyManager.GamepadID != 0)
      {
         GunSwitch_Gamepad.sprite = Player_Controller.Buttons_Controller.ButtonImageFin[15];
         GunSwitch_Gamepad.gameObject.SetActive(true);
         GunSwitch_Key.gameObject.SetActive(false);
      }
      if (Player_Controller.KeyManager.GamepadID == 0)
      {
         GunSwitch_Gamepad.gameObject.SetActive(false);
         GunSwitch_Key.text = "5";
         GunSwitch_Key.gameObject.SetActive(true);
      }
   }
   
   /// <summary>
   /// Refreshes the energy text, shows the weapon switch hint only when both pistol and uzi are
   /// owned, copies the active weapon's list icon onto the left slot icon, and updates ammo text
   /// and HUD.
   /// </summary>
   public void UpdateInventarParameters()
   {
      //счетчик
      Indication_Text_Invent_Update(false);

      if (ItemsAll[16] && ItemsAll[5])
      {
         SwitchButtonGun_Icon();
         if (ItemDescriptionAdd[11].gameObject.activeSelf == false)
         {
            ItemDescriptionAdd[11].gameObject.SetActive(true);
         }
      }
      else
      {
         if (ItemDescriptionAdd[11].gameObject.activeSelf == true)
         {
            ItemDescriptionAdd[11].gameObject.SetActive(false);
         }
      }
      //Gun icon change
      if (ItemsAll[5] && Gun_Type == 0)
      {
         // The left firearm icon borrows the sprite of list row 5 or 16, so it always matches the
         // selected type's row.
         LeftItemIcons[3].GetComponent<SpriteRenderer>().sprite =
            RightInventar[5].GetComponent<SpriteRenderer>().sprite;
      }
      if (ItemsAll[16] && Gun_Type == 1)
      {
         LeftItemIcons[3].GetComponent<SpriteRenderer>().sprite =
            RightInventar[16].GetComponent<SpriteRenderer>().sprite;
      }
      
      GunBulletsTextUpdate();
      Player_Controller.Bullet_GUI_Set();
   }

   /// <summary>
   /// Shows loaded and reserve rounds for the active type, for example "3/12", and sets the reload
   /// prompt as a key name or gamepad sprite 4 while the reload button is visible.
   /// </summary>
   public void GunBulletsTextUpdate()
   {
      if (Gun_Type == 0)
      {
         GunBulletsText.text = GunBullets+"/"+GunBulletsAll;
      }
      if (Gun_Type == 1)
      {
         GunBulletsText.text = UziBullets+"/"+UziBulletsAll;
      }
      
      if (BulletsReload_Button.activeSelf)
      {
         if (Player_Controller.KeyManager.GamepadID == 0)
         {
            BulletsReload_Text.text =
               Player_Controller.KeyManager.GetKeyName(
                  Player_Controller.KeyManager.FactKeyCode[1].ToString(), 0);
            BulletsReload_Gamepad.gameObject.SetActive(false);
            BulletsReload_Text.gameObject.SetActive(true);
         }

         if (Player_Controller.KeyManager.GamepadID != 0)
         {
            BulletsReload_Gamepad.sprite =
               Player_Controller.Buttons_Controller.ButtonImageFin[4];
            BulletsReload_Text.gameObject.SetActive(false);
            BulletsReload_Gamepad.gameObject.SetActive(true);
         }
      }
   }
   /// <summary>
   /// Syncs the item and quest lists with the ownership flags, picks the quest variant sprites,
   /// shows left icons for the owned tool, drone, detector and firearm, and sets button prompts for
   /// keyboard (GamepadID 0) or gamepad.
   /// </summary>
   public void IconsUpdate()
   {
      ItemsNumberSet();
      for (int i = 0; i < ItemsAll.Length; i++)
      {
         // RightInventar must have at least as many rows as ItemsAll, and RightInventarQuest as
         // many as Items_Quest.
         RightInventar[i].gameObject.SetActive(ItemsAll[i]);
      }

      for (int i = 0; i < Items_Quest.Length; i++)
      {
         RightInventarQuest[i].gameObject.SetActive(Items_Quest[i]);
         if (i == 2 || i == 9 || i == 14 || i == 15)
         {
            RightInventarQuest[i].gameObject.GetComponent<SpriteRenderer>().sprite =
               Items_Quest_1Var_Sprite[i];
            if (Items_Quest_2Var[i] == 1)
            {
               RightInventarQuest[i].gameObject.GetComponent<SpriteRenderer>().sprite =
                  Items_Quest_2Var_Sprite[i];
            }
         }
      }
      // Pistol ammo and coins show as soon as one is held, even when their ownership flag is off.
      if (GunBulletsAll >= 1) { RightInventar[8].gameObject.SetActive(true); }
      if (Coins >= 1) { RightInventar[19].gameObject.SetActive(true); }
      //Active && InActive Panel
      LeftItemIcons[2].SetActive(ItemsAll[3]);
      LeftItemIcons[1].SetActive(ItemsAll[4]);
      LeftItemIcons[0].SetActive(ItemsAll[2]);
      LeftItemIcons[3].SetActive(false);
      // The left firearm icon shows when either the pistol or the uzi is owned.
      if (ItemsAll[5] || ItemsAll[16])
      {
         LeftItemIcons[3].SetActive(true);
      }
      
      //E
      if (Player_Controller.KeyManager.GamepadID == 0)
      {
         E_Button_Text_Str =
            Player_Controller.KeyManager.GetKeyName(Player_Controller.KeyManager.Probel.ToString(), 0);
         Player_Controller.E_Button_Invent.text = E_Button_Text_Str;
         Player_Controller.E_Button_Invent_Image.enabled = false;
         Player_Controller.ItemNull_Invent.text = "1";
         Player_Controller.ItemNull_Invent_Image.enabled = false;
         Medic_PC_Button.text =
            Player_Controller.KeyManager.GetKeyName(Player_Controller.KeyManager.Medic_Act_Key.ToString(), 0) ?? "";
         Medic_GP_Button.gameObject.SetActive(false);
         Medic_PC_Button.gameObject.SetActive(true);

         SII_Button_PC.text =Player_Controller.KeyManager.GetKeyName(Player_Controller.KeyManager.InventarKey.ToString(),0);
         SII_Button_PC.gameObject.SetActive(true);
         SII_Button_Gamepad.gameObject.SetActive(false);
      }

      if (Player_Controller.KeyManager.GamepadID != 0)
      {
         Player_Controller.E_Button_Invent.text = "";
         Player_Controller.E_Button_Invent_Image.enabled = true;
         Player_Controller.E_Button_Invent_Image.sprite =
            Player_Controller.Buttons_Controller.ButtonImageFin[9];
         Player_Controller.ItemNull_Invent.text = "";
         Player_Controller.ItemNull_Invent_Image.enabled = true;
         Player_Controller.ItemNull_Invent_Image.sprite =
            Player_Controller.Buttons_Controller.ButtonImageFin[8];
         Medic_GP_Button.sprite =
            Player_Controller.Buttons_Controller.ButtonImageFin[8];
         Medic_PC_Button.gameObject.SetActive(false);
         Medic_GP_Button.gameObject.SetActive(true);
         
         SII_Button_Gamepad.sprite =
            Player_Controller.Buttons_Controller.ButtonImageFin[5];
         SII_Button_PC.gameObject.SetActive(false);
         SII_Button_Gamepad.gameObject.SetActive(true);
      }

      //Eat
      if (Player_Controller.KeyManager.GamepadID == 0)
      {
         UseEat_Text.text = Player_Controller.KeyManager.GetKeyName(Player_Controller.KeyManager.EnterKey.ToString(), 0);
         UseEat_Text.gameObject.SetActive(true);
         UseEat_Image.gameObject.SetActive(false);
      }
      if (Player_Controller.KeyManager.GamepadID != 0)
      {
         UseEat_Image.sprite = Player_Controller.Buttons_Controller.ButtonImageFin[0];
         UseEat_Text.gameObject.SetActive(false);
         UseEat_Image.gameObject.SetActive(true);
      }
   }

   /// <summary>
   /// Shortens the player camera's far plane to Camera_Dist_Ref divided by Camera_Dist_2Var, or by
   /// 20 when that is 0, so 1000 becomes 50, and shows the fog at sorting order 8000.
   /// InventoryFog_Off restores the full range.
   /// </summary>
   public void InventoryFog_On()
   {
      if (Player_Controller.Camera_Dist_2Var == 0)
      {
         Player_Controller.PlayerCamera.farClipPlane = Player_Controller.Camera_Dist_Ref/20;
      }
      if(Player_Controller.Camera_Dist_2Var !=0)
      {
         Player_Controller.PlayerCamera.farClipPlane = Player_Controller.Camera_Dist_Ref/Player_Controller.Camera_Dist_2Var;}
      Player_Controller.InventoryFog.SetActive(true);
      Player_Controller.InventoryFog.GetComponent<Renderer>().sortingOrder = 8000;
      
   }

   public void InventoryFog_Off()
   {
      Player_Controller.PlayerCamera.farClipPlane = Player_Controller.Camera_Dist_Ref;
      Player_Controller.InventoryFog.SetActive(false);
   }

   /// <summary>
   /// Writes 0 to N-1 down one text, each followed by three line breaks so the numbers sit three
   /// lines apart; with 3 rows this gives 0, 1 and 2 with blank lines between.
   /// </summary>
   public void ItemsNumberSet()
   {
      ItemsNumber.text = "";
      int _ID = 0;
      for (int i = 0; i < RightInventar.Length; i++)
      {
         ItemsNumber.text = ItemsNumber.text + _ID + "\r\n\r\n\r\n";
         _ID++;
      }
   }
   
   /// <summary>
   /// Shows the uzi, creating its smoke emitter on first use, and plays the take sounds.
   /// </summary>
   public void UziComponentsOn()
   {
      Player_Controller.MagnetGOFunc_Off();
      SpawnShootSmoke_Uzi();
      foreach (GameObject uzi in UziComponents)
      {
         uzi.SetActive(true);
      }
      Player_Controller.Player_SoundController.Take_Item_Play(6);
      Player_Controller.Player_SoundController.Take_Item_Base_On(1f, 0.4f);
      
   }

   public void UziComponentsOff()
   {
      if (UziComponents[0].activeSelf)
      {
         foreach (GameObject uzi in UziComponents)
         {
            uzi.SetActive(false);
         }
         Player_Controller.Player_SoundController.Take_Item_Base_Off(0.95f, 0.2f);
      }
   }

   /// <summary>
   /// Creates the muzzle smoke once, parented to GunSmokeTR with a zeroed local pose, and caches
   /// its particle system for ShootEffect. SpawnShootSmoke_Uzi does the same for the uzi.
   /// </summary>
   public void SpawnShootSmoke_Gun()
   {
      if (!GunSmokeGO)
      {
         GunSmokeGO = Instantiate(GunSmokePrefab, GunSmokeTR.position, GunSmokeTR.rotation);
         GunSmokeGO.transform.parent = GunSmokeTR;
         GunSmokeGO.transform.localPosition = new Vector3(0, 0, 0);
         GunSmokeGO.transform.localEulerAngles = new Vector3(0, 0, 0);
         GunSmokePart = GunSmokeGO.GetComponent<ParticleSystem>();
      }
   }

   public void SpawnShootSmoke_Uzi()
   {
      if (!UziSmokeGO)
      {
         UziSmokeGO = Instantiate(UziSmokePrefab, UziSmokeTR.position, UziSmokeTR.rotation);
         UziSmokeGO.transform.parent = UziSmokeTR;
         UziSmokeGO.transform.localPosition = new Vector3(0, 0, 0);
         UziSmokeGO.transform.localEulerAngles = new Vector3(0, 0, 0);
         UziSmokePart = UziSmokeGO.GetComponent<ParticleSystem>();
      }
   }
   
   /// <summary>
   /// Shows the pistol, creating its smoke on first use. With GunUpgrade 1, the upgrade part is set
   /// to a fixed local scale and position and then shown.
   /// </summary>
   public void GunComponentsOn()
   {
      Player_Controller.MagnetGOFunc_Off();
      foreach (GameObject gun in GunComponents)
      {
         gun.SetActive(true);
      }
      SpawnShootSmoke_Gun();
      if (GunUpgrade == 0)
      {
         GunUpgrade1_GO.SetActive(false);
      }

      if (GunUpgrade == 1)
      {
         GunUpgrade1_GO.transform.localScale = new Vector3(0.14f, 0.14f, 0.1f);
         GunUpgrade1_GO.transform.localPosition = new Vector3(-0.0001f, -0.5007f, 0.079f);
         GunUpgrade1_GO.SetActive(true);
      }

      Player_Controller.Player_SoundController.Take_Item_Play(6);
      Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
   }

   /// <summary>
   /// Hides each visible pistol part without the first-part check and sound that GunComponentsOff
   /// uses; the tool version below works the same way.
   /// </summary>
   public void GunComponentsOff_Strahovka()
   {
      foreach (GameObject gun in GunComponents)
      {
         if (gun.activeSelf) { gun.SetActive(false);}
      }
   }
   public void ToolComponentsOff_Strahovka()
   {
      foreach (GameObject gun in ToolComponents)
      {
         if (gun.activeSelf) { gun.SetActive(false);}
      }
   }
   
   public void GunComponentsOff()
   {
      if (GunComponents[0].activeSelf)
      {
         foreach (GameObject gun in GunComponents)
         {
            gun.SetActive(false);
         }
         Player_Controller.Player_SoundController.Take_Item_Base_Off(0.95f, 0.3f);
      }
   }

   public void KeyComponentsOn()
   {
      foreach (GameObject key in KeyComponents)
      {
         key.SetActive(true);
      }
      if (KeyUpgrade == 0)
      {
         KeyUpgrade1_GO.SetActive(false);
      }

      if (KeyUpgrade == 1)
      {
         KeyUpgrade1_GO.SetActive(true);
      }
   }

   public void KeyComponentsOff()
   {
      if (KeyComponents[0].activeSelf)
      {
         foreach (GameObject key in KeyComponents)
         {
            key.SetActive(false);
         }
      }
   }

   /// <summary>
   /// Tops the uzi magazine up to 25 from reserve. With 10 loaded and 40 spare, 15 move over and 25
   /// remain; with only 8 spare, the magazine reaches 18 and the reserve empties.
   /// </summary>
   public void UziBulletSet()
   {
      NeedBullets = 25 - UziBullets;
      if (UziBulletsAll >= NeedBullets)
      {
         UziBullets = 25;
         UziBulletsAll = UziBulletsAll - NeedBullets;
      }
      else
      {
         UziBullets = UziBullets + UziBulletsAll;
         UziBulletsAll = 0;
      }
   }
   
   /// <summary>
   /// Loads one pistol round per call. Starting from empty clears Reload_Null; a partial reload,
   /// where Reload_Null is still 1, sets the camera reload power afterwards.
   /// </summary>
   public void GunBulletSet()
   {
      if (GunBullets == 0)
      {
         Player_Controller.HandsAnimator.SetFloat("Reload_Null", 0);
      }
      GunBullets = GunBullets + 1;
      GunBulletsAll = GunBulletsAll - 1;
      Player_Controller.HandsAnimator.SetBool("CanBigReload_AfterNull", false);
      // Then the flags are set: an empty reserve clears CanBigReload and OneBullet, 5 or fewer
      // loaded with reserve left sets them, and 6 loaded clears them.
      if (GunBulletsAll <= 0)
      {
         Player_Controller.HandsAnimator.SetBool("GunBullets_Null", false);
         Player_Controller.HandsAnimator.SetBool("CanBigReload", false);
         Player_Controller.HandsAnimator.SetBool("OneBullet", false);
      }
      if (GunBullets <= 5 && GunBulletsAll >= 1)
      {
         Player_Controller.HandsAnimator.SetBool("GunBullets_Null", false);
         Player_Controller.HandsAnimator.SetBool("CanBigReload", true);
         Player_Controller.HandsAnimator.SetBool("OneBullet", true);
      }

      if (GunBullets >= 6)
      {
         Player_Controller.HandsAnimator.SetBool("CanBigReload", false);
         Player_Controller.HandsAnimator.SetBool("OneBullet", false);
      }
      GunBulletsTextUpdate();
      Player_Controller.Bullet_GUI_Set();

      if (Player_Controller.HandsAnimator.GetFloat("Reload_Null") == 1)
      {
         Player_Controller.CameraAnimator.SetFloat("CameraReloadPower", 1);     
      }
   }
   
   /// <summary>
   /// Partial reload: sets Reload_Null to 1, locks the inventory with InventPause and sets
   /// CanBigReload. ReloadGunAfterNull is the after-empty variant, with Reload_Null 0 and
   /// CanBigReload_AfterNull.
   /// </summary>
   public void ReloadGun()
   {
      Player_Controller.HandsAnimator.SetFloat("Reload_Null", 1);
      InventPause = true;
      Player_Controller.HandsAnimator.SetBool("CanBigReload", true);
   }

   public void ReloadGunAfterNull()
   {
      Player_Controller.HandsAnimator.SetFloat("Reload_Null", 0);
      InventPause = true;
      Player_Controller.HandsAnimator.SetBool("CanBigReload_AfterNull", true);
   }
   
   /// <summary>
   /// Locks the inventory and sets the uzi reload animation bool.
   /// </summary>
   public void ReloadUzi()
   {
      InventPause = true;
      Player_Controller.HandsAnimator.SetBool("ReloadUzi", true);
   }

   public void UZI_ReloadZatvor()
   {
      Uzi_Anim.SetTrigger("ReloadZatvor");
   }

   /// <summary>
   /// Adds 0.4 to the pistol smoke reference per shot, capped at 2, so five quick shots reach the
   /// cap. While the trail is hidden, its points are first reset through Point_Set_Def.
   /// </summary>
   public void GunSmoke_TrailMat_Level_Plus()
   {
      if (!GunSmokeTrail_LineRender.enabled)
      {
         GunSmokeTrail_Controller.Point_Set_Def();
      }
      
      GunSmoke_TrailMat_Level_Ref += 0.4f;
      if (GunSmoke_TrailMat_Level_Ref >= 2) {GunSmoke_TrailMat_Level_Ref = 2;}
   }

   /// <summary>
   /// Uzi version; its cap of 1.2 is reached after three quick shots.
   /// </summary>
   public void UziSmoke_TrailMat_Level_Plus()
   {
      if (!UziSmokeTrail_LineRender.enabled)
      {
         UziSmokeTrail_Controller.Point_Set_Def();
      }
      
      UziSmoke_TrailMat_Level_Ref += 0.4f;
      if (UziSmoke_TrailMat_Level_Ref >= 1.2f) {UziSmoke_TrailMat_Level_Ref = 1.2f;}
   }

   /// <summary>
   /// Fires one pistol round if loaded: smoke, sound, flash, muzzle light, heat distortion, ray
   /// shot and vibration, then the count goes down. The ammo text updates even on an empty trigger.
   /// </summary>
   public void ShootEffect()
   {
      Player_Controller.HandsAnimator.SetFloat("Reload_Null", 0);
      if (GunBullets >= 1 )
      {
         GunSmoke_TrailMat_Level_Plus();
         GunSmokePart.Play();
         Player_Controller.GunShoot_SoundPlay();
         Gun_FireParticle.Play();
         StartCoroutine(Gun_Fire_Light_Corut());
         Player_Controller.Gun_Controller.Spawn_HeatDist(GunSmokeTR.position);
         GunBullets--;
         Player_Controller.Gun_Controller.Gun_ID = 1;
         ShootGunRaycast(1);
         Player_Controller.Vibro_Gamepad.Gun_Vibro_1();
         if (GunBullets >= 1)
         {
            Player_Controller.HandsAnimator.SetBool("GunZatvorOn", true);
         }
         // On the last round, ReloadGun starts if reserve remains; GunBullets_Null is set when
         // both magazine and reserve are empty.
         if (GunBullets <= 0)
         {
            Player_Controller.HandsAnimator.SetBool("GunZatvorOn", false);
            if (GunBulletsAll >= 1)
            {
               ReloadGun();
            }
            if (GunBulletsAll <= 0)
            {
               Player_Controller.HandsAnimator.SetBool("GunBullets_Null", true);
            }
         }
      }
      
      GunBulletsTextUpdate();
      Player_Controller.Bullet_GUI_Set();
   }

   /// <summary>
   /// Lights the muzzle for 0.07 seconds.
   /// </summary>
   private IEnumerator Gun_Fire_Light_Corut()
   {
      Gun_Fire_Light.SetActive(true);
      yield return wfs_007;
      Gun_Fire_Light.SetActive(false);
   }
   
   /// <summary>
   /// Plays the uzi effects, the delayed casing sound and the ray shot, and starts a reload once
   /// the magazine reads empty with reserve left.
   /// </summary>
   public void UziShootEffect()
   {
      UziSmokePart.Play();
      UziSmoke_TrailMat_Level_Plus();
      Uzi_FireParticle.Play();
      StartCoroutine(UziGilza_Sound());
      Player_Controller.Gun_Controller.Spawn_HeatDist(UziSmokeTR.position);
      Player_Controller.Gun_Controller.Gun_ID = 2;
      ShootGunRaycast(0);
      Player_Controller.Vibro_Gamepad.Uzi_Vibro_1();
      if (UziBullets <= 0 && UziBulletsAll >= 1)
      {
         ReloadUzi();
      }
      Player_Controller.Bullet_GUI_Set();
   }

   private IEnumerator UziGilza_Sound()
   {
      yield return wfs_03;
      Player_Controller.Player_SoundController.Uzi_Gilza_Sound();
   }
   
   /// <summary>
   /// Hands the shot to the gun controller with range GunAttackDist; GunType is 1 from the pistol
   /// and 0 from the uzi.
   /// </summary>
   public void ShootGunRaycast(int GunType)
   {
      Player_Controller.Gun_Controller.ShootDist1 = GunAttackDist;
      Player_Controller.Gun_Controller.GunType = 0;
      Player_Controller.Gun_Controller.Shoot_1_Func(1,GunType,0);
   }
   
   /// <summary>
   /// Enters drone view: shows the drone parts and blur and releases the player pose. It also shows
   /// or hides the drone upgrade part by DronUpgrade, and places the DorvenoForDrone body at the
   /// player's feet if it is not out yet.
   /// </summary>
   public void DronComponentsOn()
   {
      Player_Controller.MagnetGOFunc_Off();
      foreach (GameObject dron in DronComponents)
      {
         dron.SetActive(true);
      }
      BlurScreen.SetActive(true);
      Player_Controller.PlayerPoseControl = false;
      Player_Controller.PlayerPoseTarget = null;
      // With DronCameraFix, the camera moves to DronCameraTarget at DronFOV with the camera
      // animator and camera control off.
      if (DronCameraFix)
      {
         Player_Controller.FOV_Ref = DronFOV;
         Player_Controller.AnimatorCamera.enabled = false;
         Player_Controller.CameraControl = false;
         Player_Controller.CameraTarget = DronCameraTarget;
      } 
      if (DronUpgrade == 0 && DronUpgrade1_GO)
      {
         DronUpgrade1_GO.SetActive(false);
      }
      if (DronUpgrade == 1 && DronUpgrade1_GO)
      {
         DronUpgrade1_GO.SetActive(true);
      }

      Player_Controller.Player_SoundController.Take_Item_Play(3);
      Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);

      if (!DorvenoForDrone.activeSelf) { DorvenoForDrone_On();}
   }

   /// <summary>
   /// Leaves drone view: restores camera look, FOV and pose, plays the partner line once after the
   /// scripted first launch, hides the parts and removes the DorvenoForDrone body.
   /// </summary>
   public void DronComponentsOff()
   {
      if (DronComponents[0].activeSelf)
      {
         Player_Controller.MouseLook.CameraLookForwardCorut();
         BlurScreen.SetActive(false);
         Player_Controller.PlayerPoseControl = true;
         if (DronCameraFix)
         {
            Player_Controller.FOV_Ref =  Player_Controller.FOV_FromMenu;
            Player_Controller.CameraControl = true;
            Player_Controller.CameraTarget = null;
         }
         if (DronFistStart_Title && Player_Controller.CutSceneController)
         {
            Player_Controller.CutSceneController.Partner_Timer_Text(1, 2);
            DronFistStart_Title = false;
         }
         foreach (GameObject dron in DronComponents)
         {
            dron.SetActive(false);
         }
      Player_Controller.Player_SoundController.Take_Item_Base_Off(0.8f, 0.5f);

      }
      if (DorvenoForDrone.activeSelf) { DorvenoForDrone_Off();}
   }

   /// <summary>
   /// Returns a live drone through its TakeItem auto pickup.
   /// </summary>
   public void Dron_Autooff()
   {
      if(DronGO && DronGO.activeSelf)
      {
         Dron_TakeItem.AutoTakeDron();
      }
   }

   /// <summary>
   /// Creates the drone at the launch anchor with this object's yaw, registers it as DroneGO,
   /// copies SpiderOtvlekanie_Mode and caches its TakeItem and upgrade part.
   /// </summary>
   public void InstanteDron()
   {
      DronGO = Instantiate(DronPrefab, DronInstanteTR.position, DronInstanteTR.rotation);
      DronGO.transform.localEulerAngles = new Vector3(0, gameObject.transform.localEulerAngles.y, 0);
      DronGO.name = "Drone";
      DroneGO = DronGO;
      DronComp = DronGO.GetComponent<DronController>();
      DronComp.SpiderOtvlekanie_Mode = Player_Controller.SpiderOtvlekanie_Mode;
      Dron_TakeItem = DroneGO.GetComponent<TakeItem>();
      DronUpgrade1_GO = DronGO.GetComponent<ItemController>().DronUpgrade;
      // During the scripted first start the upgrade part is hidden; the light-ignore layer is
      // applied when LayerCulling_Change is set.
      if (DronFistStart)
      {
         DronUpgrade1_GO.SetActive(false);
      }
      DronLocalization();
      if (Player_Controller.LayerCulling_Change)
      {
         DronComp.Layer_IgnoreLight_400();
      }
   }

   /// <summary>
   /// Deactivates the drone controller's object if one is set.
   /// </summary>
   public void Dron_Zahvat()
   {
      if (Dron_Control)
      {
         Dron_Control.gameObject.SetActive(false);
      }
   }
   
   /// <summary>
   /// Copies UI comments 26 to 28 into the drone's text meshes and refreshes the button prompts.
   /// </summary>
   public void DronLocalization()
   {
      DronText[0] = Player_Controller.SubtitlesInterface.UI_Comment[ 26];
      DronText[1] = Player_Controller.SubtitlesInterface.UI_Comment[ 27];
      DronText[2] = Player_Controller.SubtitlesInterface.UI_Comment[ 28];
      DronTextMesh[0].text = DronText[0];
      DronTextMesh[1].text = DronText[1];
      DronTextMesh[2].text = DronText[2];
      DronButtons_Image_SetDescript();
   }
   
   /// <summary>
   /// Reactivates an existing drone at the launch anchor's position and rotation after refreshing
   /// its texts.
   /// </summary>
   public void DronActivate()
   {
      DronLocalization();
      DronComp.SpiderOtvlekanie_Mode = Player_Controller.SpiderOtvlekanie_Mode; 
      Dron_Control.gameObject.SetActive(true);
      Dron_Control.transform.position = DronInstanteTR.position;
      Dron_Control.transform.rotation = DronInstanteTR.rotation;
   }

   /// <summary>
   /// True when a firearm is held; TakeMedic then waits 0.2 seconds longer.
   /// </summary>
   private bool BeforeMedicState()
   {
      return GunState || UziState ;
   }  
   /// <summary>
   /// Runs one medkit use: records the held item, puts it away, sets MedicState and PlayerBusy,
   /// then plays the animation and sounds over 2 seconds (2.2 after a firearm). Then it spends one
   /// pack and heals by difficulty, and after one more second TakeMedicOff gives control back. Each
   /// stage checks Player_Controller.Zahvat and goes no further if it is set.
   /// </summary>
   private IEnumerator TakeMedic()
   {
      if (!Player_Controller.Zahvat)
      {
         if(ToolState||GunState||UziState)
         {
            if(ToolState) { MedicState_ToGun = 1;}
            if(GunState) { MedicState_ToGun = 2;}
            if(UziState) { MedicState_ToGun = 3;}
         }
         
         Player_Controller.MagnetGOFunc_Off();
         Player_Controller.HandsAnimator.ResetTrigger("MedicAbort");
         // The state is read before InventarReset clears the flags it depends on.
         BeforeMedic_State = BeforeMedicState();
         InventarReset();
         MedicState = true;
         PlayerBusy = true;
         if (BeforeMedic_State) { yield return wfs_02; }
         if (!Player_Controller.Zahvat)
         {
            GrabDroneStandart();
            SnowState = false;
            DronState = false;
            UziState = false;
            DetectorState = false;
            ToolState = false;
            GunState = false;
            SnowReady = false;
            CheckPregrada_TakeProbe();
            Player_Controller.HandsAnimator.SetTrigger("Medic_Act");
            Player_Controller.CameraAnimator.SetTrigger("Medic_Act_Camera");
            Player_Controller.Player_SoundController.Take_Item_Play(4);
            Medic_Shkala_Set(0);
            yield return wfs_02;
            MedicComponentsOn();
            yield return wfs_06;
            Player_Controller.Player_SoundController.Take_Item_Play(5);
            yield return wfs_12;
            Player_Controller.SkipReload_States();
            if (!Player_Controller.Zahvat)
            {
               //Taking Medecine
               MedicPack = MedicPack - 1;
               
               if (Player_Controller.CutSceneController != null)
               {
                  // Difficulty 0 heals 85, 1 heals 80 and 2 heals 70, so 40 health becomes 100
                  // after the cap on any of them.
                  if (Player_Controller.CutSceneController.DifID == 0){Heal = Heal + 85;}
                  if (Player_Controller.CutSceneController.DifID == 1){Heal = Heal + 80;}
                  if (Player_Controller.CutSceneController.DifID == 2){Heal = Heal + 70;}
               }
               if (MedicPack <= 0)
               {
                  MedicPack = 0;
               }
               if (Heal >= 100)
               {
               Heal = 100;
               }
               UpdateHealText(1);
               yield return wfs_1;
               if (!Player_Controller.Zahvat)
               {
                  TakeMedicOff();
                  if (FirstMedic)
                  {
                     FirstMedic = false;
                     yield return wfs_3;
                     Player_Controller.CutSceneController.FirstMedic = true;
                     if(!Player_Controller.SubTextController.Partner_Sound.isPlaying) { Player_Controller.CutSceneController.Partner_Sound_Play(20);}
                  }
               }
            }

         }
      }
   }

   /// <summary>
   /// Ends the medkit: resets the hand layer and clears the busy state. If the player is free (not
   /// in a car or cutscene, camera controlled, not grabbed and alive), it draws the tool (1),
   /// pistol (2) or uzi (3) recorded by TakeMedic or the gamepad Back memory.
   /// </summary>
   public void TakeMedicOff()
   {
      KeyAnimLayer = 0;
      Player_Controller.HandsAnimator.SetLayerWeight(1, KeyAnimLayer);
      MedicState = false;
      PlayerBusy = false;
      if (!Player_Controller.InCar && Player_Controller.CameraControl && !Player_Controller.Zahvat &&
          Player_Controller.Menu_Script && !Player_Controller.Menu_Script.CutSceneOn && !Player_Controller.DamageController.Dead)
      {
         if (MedicState_ToGun >= 1 || Gamepad_BeforeMed_Item >= 1)
         {
            if (MedicState_ToGun == 1 || Gamepad_BeforeMed_Item == 1)
            {
               UpItemTake();
            }

            if (MedicState_ToGun == 2 || Gamepad_BeforeMed_Item == 2)
            {
               // Gun_Type is set before LeftItemTake, so the recorded firearm comes out rather
               // than the last selected one.
               Gun_Type = 0;
               Gun_Switch_Bool = false;
               LeftItemTake();
            }
            if (MedicState_ToGun == 3 || Gamepad_BeforeMed_Item == 3)
            {
               Gun_Type = 1;
               Gun_Switch_Bool = true;
               LeftItemTake();
            }
         }
      }

      // Both records are cleared afterwards, so a later put-away does not draw anything again.
      Corutine_Stop();
      Gamepad_BeforeMed_Item = 0;
      MedicState_ToGun = 0;
   }
   
   /// <summary>
   /// Puts the item away and raises the key in hand; TakeKeyOff lowers it.
   /// </summary>
   public void TakeKey()
   {
      InventarReset();
      KeyState = true;
      Player_Controller.HandsAnimator.SetBool("KeyState", true);
   }
   
   public void TakeKeyOff()
   {
      Player_Controller.HandsAnimator.SetBool("KeyState", false);
      KeyState = false;
   }
   
   /// <summary>
   /// Holds a photo like a book: puts the item away, sets the book and photo flags, locks pose,
   /// narrows FOV to DronFOV, marks busy, shows the blur, loads PhotoTexture into the material and
   /// moves the flashlight to its book pose. PhotoOff reverses this.
   /// </summary>
   public void TakePhoto()
   {
      InventarReset();
      BookState = true;
      PhotoState = true;
      Player_Controller.HandsAnimator.SetBool("BookOn", true);
      Player_Controller.PlayerPoseControl = false;
      Player_Controller.PlayerPoseTarget = null;
      Player_Controller.FOV_Ref = DronFOV;
      PlayerBusy = true;
      BlurScreen.SetActive(true);
      PhotoMaterial.SetTexture("_Photo",PhotoTexture);
      Player_Controller.Phonar_Book_Pose(false);
   }
   
   /// <summary>
   /// Same hold as the photo but for the 35MM state, without touching the photo material or the
   /// flashlight pose; Game35MMOff reverses it.
   /// </summary>
   public void Game35MM()
   {
      InventarReset();
      BookState = true;
      Game35MMState = true;
      Player_Controller.HandsAnimator.SetBool("BookOn", true);
      Player_Controller.PlayerPoseControl = false;
      Player_Controller.PlayerPoseTarget = null;
      Player_Controller.FOV_Ref = DronFOV;
      PlayerBusy = true;
      BlurScreen.SetActive(true);
   }

   /// <summary>
   /// Book_Def_Col, Book_Dorveno_Col and Book_Work_Col set the book paint to entries 0, 1 and 2 of
   /// DorvenoBook_Color.
   /// </summary>
   public void Book_Def_Col()
   {
      DorvenoBook_Color_Mat.SetColor("_ColorPaint", DorvenoBook_Color[0]);
   }
   
   public void Book_Dorveno_Col()
   {
      DorvenoBook_Color_Mat.SetColor("_ColorPaint", DorvenoBook_Color[1]);
   }

   public void Book_Work_Col()
   {
      DorvenoBook_Color_Mat.SetColor("_ColorPaint", DorvenoBook_Color[2]);
   }
   
   /// <summary>
   /// Opens the book. The first character uses BookOn without a condensator, or BookOn_Shteker with
   /// one unless autoloaded; the second character and autoload use BookOn. Then it loads the book
   /// object and sets busy, blur and a FOV of 0.9 times DronFOV.
   /// </summary>
   public void TakeBook()
   {
      InventarReset();
      BookState = true;
      if (Player_Controller.Player_ID == 0)
      {
         if (!ItemsAll[7]) { Player_Controller.HandsAnimator.SetBool("BookOn", true); }
         if (ItemsAll[7] && !Book_Autoload) { Player_Controller.HandsAnimator.SetBool("BookOn_Shteker", true); }
      }
      if (Player_Controller.Player_ID == 1 || Book_Autoload)
      {
         Player_Controller.HandsAnimator.SetBool("BookOn", true);
      }
      
      LoadBook();
      Player_Controller.PlayerPoseControl = false;
      Player_Controller.PlayerPoseTarget = null;
      Player_Controller.FOV_Ref = DronFOV*0.9f;
      PlayerBusy = true;
      BlurScreen.SetActive(true);
   }

   /// <summary>
   /// After 1.5 seconds, powers up the screen and steps the glitch value _Count through 0.1, 0.4,
   /// 0.6, 1 and then 10 over one more second. The power-on sound needs energy of at least
   /// PREDEL_To_On.
   /// </summary>
   private IEnumerator Book_ScreenGlitch()
   {
      yield return wfs_15;
      if (!Book_Autoload) { Condens_Power_Indikator_ON(0); }
      BookScreenGO.SetActive(true);
      BookScreenLight.SetActive(true);
      if(Player_Controller.InventarController.CondensatorPower >=  Player_Controller.InventarController.PREDEL_To_On) { Player_Controller.Player_SoundController.Book_On_Play();}
      BookScreen.SetFloat("_Count", 0.1f);
      yield return wfs_07;
      BookScreen.SetFloat("_Count", 0.4f);
      yield return wfs_01;
      BookScreen.SetFloat("_Count", 0.6f);
      yield return wfs_01;
      BookScreen.SetFloat("_Count", 1f);
      yield return wfs_01;
      BookScreen.SetFloat("_Count", 10);
   }

   public void Terminal_ScreenGlitch()
   {
      StartCoroutine(Terminal_ScreenGlitchCor());
   }
   
   /// <summary>
   /// Terminal screen glitch: _Count goes 0.1, then 0.3, then 10 over 0.3 seconds.
   /// </summary>
   private IEnumerator Terminal_ScreenGlitchCor()
   {
      TerminalScreen.SetFloat("_Count", 0.1f);
      yield return wfs_01;
      TerminalScreen.SetFloat("_Count", 0.3f);
      yield return wfs_02;
      TerminalScreen.SetFloat("_Count", 10);
   }
   
   /// <summary>
   /// BookComponentsOff and CondensatorComponentsOff skip entirely when their first object is
   /// already hidden; all these helpers change only objects whose state differs.
   /// </summary>
   public void BookComponentsOff()
   {
      if (BookComponents[0].activeSelf)
      {
         foreach (GameObject book in BookComponents)
         {
            if (book.activeSelf)
            {
               book.SetActive(false);
            }
         }
      }
   }

   public void BookComponentsOn()
   {
      foreach (GameObject book in BookComponents)
      {
         if (!book.activeSelf)
         {
            book.SetActive(true);
         }
      }
   }

   public void Game35MMComponentsOn()
   {
      if (!Game35MMComponents.activeSelf)
      {
         Game35MMComponents.SetActive(true);
      }
   }
   
   
   public void Game35MMComponentsOff()
   {
      if (Game35MMComponents.activeSelf)
      {
         Game35MMComponents.SetActive(false);
      }
   }

   public void PhotoComponentsOn()
   {
      foreach (GameObject photo in PhotoComponents)
      {
         if (!photo.activeSelf)
         {
            photo.SetActive(true);
         }
      }
   }

   public void PhotoComponentsOff()
   {
      foreach (GameObject photo in PhotoComponents)
      {
         if (photo.activeSelf)
         {
            photo.SetActive(false);
         }
      }
   }

   public void CondensatorComponentsOff()
   {
      if (CondensatorComponents[0].activeSelf)
      {
         foreach (GameObject cond in CondensatorComponents)
         {
            if (cond.activeSelf)
            {
               cond.SetActive(false);
            }
         }
      }
   }

   public void CondensatorComponentsOn()
   {
      foreach (GameObject cond in CondensatorComponents)
      {
         if (!cond.activeSelf)
         {
            cond.SetActive(true);
         }
      }
   }

   /// <summary>
   /// Shows the medkit and hides any snowball parts; SnowComponentsOn also refuses while MedicState
   /// is true.
   /// </summary>
   public void MedicComponentsOn()
   {
      if (!MedicComponents.activeSelf)
      {
         MedicComponents.SetActive(true);
      }
      SnowComponentsOff();
   }
   
   public void MedicComponentsOff()
   {
      if (MedicComponents.activeSelf)
      {
         MedicComponents.SetActive(false);
      }
   }

   public void CanvasMail_Enable()
   {
      CanvasMail.enabled = true;
   }
   /// <summary>
   /// Ends the photo hold: restores pose, FOV and camera look, hides the mail canvas and puts the
   /// flashlight back in its default pose.
   /// </summary>
   public void PhotoOff()
   {
      PhotoState = false;
      Player_Controller.HandsAnimator.SetBool("BookOn", false);
      BookState = false;
      Player_Controller.PlayerPoseControl = true;
      Player_Controller.FOV_Ref =  Player_Controller.FOV_FromMenu;
      PlayerBusy = false;
      BlurScreen.SetActive(false);
      Player_Controller.MouseLook.CameraLookForwardCorut();
      CanvasMail.enabled = false;
      Player_Controller.Phonar_Def_Pose(false);
   }

   /// <summary>
   /// Ends the 35MM hold the same way as PhotoOff, without touching the mail canvas or flashlight.
   /// </summary>
   public void Game35MMOff()
   {
      PhotoState = false;
      Player_Controller.HandsAnimator.SetBool("BookOn", false);
      Game35MMState = false;
      BookState = false;
      Player_Controller.PlayerPoseControl = true;
      Player_Controller.FOV_Ref =  Player_Controller.FOV_FromMenu;
      PlayerBusy = false;
      BlurScreen.SetActive(false);
      Player_Controller.MouseLook.CameraLookForwardCorut();
   }
   
   /// <summary>
   /// Closes the book with the animator bool that matches the one TakeBook set, plus
   /// Shteker_Sound_Off for the BookOn_Shteker case. It restores pose and FOV and hides the book
   /// object.
   /// </summary>
   public void BookOff()
   {
      BookState = false;
      if (Player_Controller.Player_ID == 0)
      {
         if (!ItemsAll[7]) { Player_Controller.HandsAnimator.SetBool("BookOn", false); }
         if (ItemsAll[7] && !Book_Autoload)
         {
            Player_Controller.HandsAnimator.SetBool("BookOn_Shteker", false);
            Player_Controller.Player_SoundController.Shteker_Sound_Off(0.1f);
         }
         // Autoload
         if (ItemsAll[7] && Book_Autoload) { Player_Controller.HandsAnimator.SetBool("BookOn", false); }
      }
      if (Player_Controller.Player_ID == 1)
      {
         Player_Controller.HandsAnimator.SetBool("BookOn", false);
      }
      Player_Controller.PlayerPoseControl = true;
      Player_Controller.FOV_Ref =  Player_Controller.FOV_FromMenu;
      PlayerBusy = false;
      BlurScreen.SetActive(false);
      BookGO.SetActive(false);
      Player_Controller.MouseLook.CameraLookForwardCorut();
   }

   /// <summary>
   /// Covers the book screen and turns its light off; Book_PowerOn reverses this only while the
   /// light is off.
   /// </summary>
   public void Book_PowerOff()
   {
      Book_Controller.ZaglushkaOFF.SetActive(true);
      BookScreenLight.SetActive(false);
   }
   
   public void Book_PowerOn()
   {
      if (!BookScreenLight.activeSelf)
      {
         Book_Controller.ZaglushkaOFF.SetActive(false);
         BookScreenLight.SetActive(true);
      }
   }
   

   /// <summary>
   /// Creates the terminal once at (-100, 100, 100) and reactivates it on later calls.
   /// </summary>
   public void LoadTerminal()
   {
      if (TerminalGO == null)
      {
         TerminalGO = Instantiate(TerminalPrefab, new Vector3(-100, 100, 100), Quaternion.identity);
         TerminalController = TerminalGO.GetComponent<Terminal_Controller>();
         TerminalController.UseButtonUpState = true;   // Avoid to break TerminalGO
      }
      else
      {
         TerminalController.UseButtonUpState = true;  // Avoid to break TerminalGO
         TerminalGO.SetActive(true);
      }
      

   }
   
   
   /// <summary>
   /// Creates the book once at (-100, 100, 100) or reactivates it, then fills photos, counters and
   /// references and calls OnAct. The screen starts off.
   /// </summary>
   public void LoadBook()
   {
      if (BookGO == null)
      {
         BookGO = Instantiate(BookPrefab, new Vector3(-100, 100, 100), Quaternion.identity);
         
      }
      else
      {
         BookGO.SetActive(true);
      }
      Book_Controller = BookGO.GetComponent<BookController>();
      BookScreenGO.SetActive(false);
      Book_Controller.Photos[0].sprite = Photos[0];
      Book_Controller.Photos[1].sprite = Photos[1];
      Book_Controller.Socyal_Work = Socyal_Work;
      Book_Controller.Player_Controller = Player_Controller;
      Book_Controller.Book_Autoload = Book_Autoload;
      Book_Controller.OnAct();
      // With a condensator, the second character or autoload, it sets the language and starts the
      // screen power-up; otherwise the screen stays off.
      if (ItemsAll[7] ||
         Player_Controller.Player_ID == 1 || Book_Autoload)
      {
         Book_Controller.LanguageSet(BookTextID);
         StartCoroutine(Book_ScreenGlitch());
      }

      Book_Controller.ZaglushkaOFF.SetActive(false);
   }

   public void ToolRichag1()
   {
      Player_Controller.HandsAnimator.SetBool("ToolRichag_On", true);
   }

   /// <summary>
   /// Detector ranges: each level sets the overhead camera's orthographic size and offset, the GUI
   /// scale and the label. Level 1_2 is 30 m, level 1 25 m, level 2 50 m and level 3 100 m, and
   /// Detector_Dist_Fact holds the same metres.
   /// </summary>
   public void Detector_level_1_2()
   {
      Detector_Dist = 0;
      DetectorCamera.orthographicSize = 20;
      DetectorCamera.gameObject.transform.localPosition = new Vector3(0, 100, 14);
      DetectorGUI.localScale = new Vector3(0.33f, 0.33f, 0.33f);
      DetectorDistText.text = "30M";
      Detector_Dist_Fact = 30;
   }
   
   public void Detector_level_1()
   {
      Detector_Dist = 0;
      DetectorCamera.orthographicSize = 18;
      DetectorCamera.gameObject.transform.localPosition = new Vector3(0, 100, 13);
      DetectorGUI.localScale = new Vector3(0.3f, 0.3f, 0.3f);
      DetectorDistText.text = "25M";
      Detector_Dist_Fact = 25;
   }

   public void Detector_level_2()
   {
      Detector_Dist = 1;
      DetectorCamera.orthographicSize = 30;
      DetectorCamera.gameObject.transform.localPosition = new Vector3(0, 100, 22);
      DetectorGUI.localScale = new Vector3(0.5f, 0.5f, 0.5f);
      DetectorDistText.text = "50M";
      Detector_Dist_Fact = 50;
   }
   public void Detector_level_3()
   {
      Detector_Dist = 2;
      DetectorCamera.orthographicSize = 61;
      DetectorCamera.gameObject.transform.localPosition = new Vector3(0, 100, 44);
      DetectorGUI.localScale = new Vector3(1f, 1f, 1f);
      DetectorDistText.text = "100M";
      Detector_Dist_Fact = 100;
   }

   /// <summary>
   /// Writes rounded health to the HUD and the menu text. _AnimGlow 1 flashes the menu glow, and
   /// its trigger is reset 0.3 seconds later.
   /// </summary>
   public void UpdateHealText(int _AnimGlow)
   {
      if (_AnimGlow == 1)
      {
         if (HealAdd_Base_FromMenu.activeSelf)
         {
            HealAdd_Anim.SetTrigger("Glow");
            StartCoroutine(ResetGlowTimer());
            if(!HealGlow_Image.enabled) {HealGlow_Image.enabled = true;}
            if(!HealAdd_Anim.enabled) {HealAdd_Anim.enabled = true;}
         }
      }
      
      HealText.text = Convert.ToString(Mathf.Round(Heal));
      // Values from 0.01 to 1 show as 1, so 0.4 reads 1 rather than 0 while the player is still
      // alive.
      if (Heal >= 0.01f && Heal <= 1)
      {
         HealText.text = "1";
      }
      if (HealText_GUIAdd.text != HealText.text)
      {
         HealText_GUIAdd.text = HealText.text;
      }
   }
   
   private IEnumerator ResetGlowTimer()
   {
      yield return wfs_03;
      HealAdd_Anim.ResetTrigger("Glow");
   }

   /// <summary>
   /// Sets the health bar width to Heal/100 and shows the medkit count. The medkit prompt appears
   /// when a heal is possible (a pack and health at most 98), and the counted icons are greyed.
   /// </summary>
   public void Heal_Param_Set()
   {
      UpdateHealText(0);
      Heal_Shkala_Cash = Heal_Shkala.localScale;
      Heal_Shkala_Cash.x = Heal / 100;
      Heal_Shkala.localScale = Heal_Shkala_Cash;
      MedicPack_Int.text = Convert.ToString(MedicPack);
      if (MedicPack >= 1 && Heal <=98)
      {
         Medic_Buttons.SetActive(true);
      }
      else
      {
         Medic_Buttons.SetActive(false);
      }
      
      if (MedicPack >= 1)
      {
         OtherItem_Icon[0].color = OtherItem_Color[0];
      }
      else
      {
         OtherItem_Icon[0].color = OtherItem_Color[1];
      }

      Details_Himoz_Update_Icon();
   }

   /// <summary>
   /// Lights the parts and craft icons when their count is at least one, otherwise greys them;
   /// Details_Himoz_Update also writes both counts.
   /// </summary>
   public void Details_Himoz_Update_Icon()
   {
      if (Details_Base >= 1)
      {
         OtherItem_Icon[1].color = OtherItem_Color[0];
      }
      else
      {
         OtherItem_Icon[1].color = OtherItem_Color[1];
      }
      if (Himoz_Craft >= 1)
      {
         OtherItem_Icon[2].color = OtherItem_Color[0];
      }
      else
      {
         OtherItem_Icon[2].color = OtherItem_Color[1];
      }
   }
   
   public void Details_Himoz_Update()
   {
      
      Details_Base_Text.text = Convert.ToString(Details_Base);
      Himoz_Text.text = Convert.ToString(Himoz_Craft);
      
      Details_Himoz_Update_Icon();
   }

   /// <summary>
   /// Once 0.5 seconds have built up over calls, shows the distance to BiperTarget minus 1, clamped
   /// 0 to 99 with one decimal, so 12.34 m reads 11.3. It also sends the angle between the player's
   /// forward direction and the target, 0 to 180 degrees, to the screen shader. Without a target,
   /// the arrow and text are cleared.
   /// </summary>
   public void Biper_Target_Detect()
   {
      BiperTimer -= Time.deltaTime;
      if (BiperTimer <= 0)
      {
         if (BiperTarget)
         {
            BiperStrelka.SetActive(true);
            Vector3 direction = BiperTarget.position - Player_Controller.PlayerTR.position;
            float dist = Vector3.Distance(BiperTarget.position, Player_Controller.PlayerTR.position)- 1;
            if (dist >= 99) { dist = 99;}
            if (dist <= 0) { dist = 0;}
            BiperDist.text = dist.ToString("F1") + "";
            BiperGradus = Vector3.Angle(direction, Player_Controller.PlayerTR.forward);
            BiperScreenMaterial.SetFloat("_RotationSpeed",BiperGradus);
         }
         else
         {
            BiperScreenMaterial.SetFloat("_RotationSpeed",0);
            BiperStrelka.SetActive(false);
            BiperDist.text = "";
         }
         BiperTimer = 0.5f;
      }
   }

   /// <summary>
   /// Sends Invetar_DOF_off to the post-process animator object.
   /// </summary>
   public void DOF_Animator_Off()
   {
      Player_Controller.PostProcessControllerAnim.SendMessage("Invetar_DOF_off");
   }

   /// <summary>
   /// Shows one main and one extra task: the last index whose state is 1 wins, and none leaves the
   /// text empty.
   /// </summary>
   public void Tasks_Show()
   {
      Tasks_Add.text = "";
      Tasks_Main.text = "";
      for (int i = 0; i < Tasks_Main_State.Length; i++)
      {
         if (Tasks_Main_State[i] == 1)
         {
            Tasks_Main.text = Player_Controller.SubtitlesInterface.Tasks_Main[i];
         }
      }
      for (int i = 0; i < Tasks_Add_State.Length; i++)
      {
         if (Tasks_Add_State[i] == 1)
         {
            Tasks_Add.text = Player_Controller.SubtitlesInterface.Tasks_Add[i];
         }
      }
   }

   /// <summary>
   /// Clears CanAction for one second.
   /// </summary>
   public void CanAction_Func()
   {
      CanAction = false;
      StartCoroutine( CanAction_Corut());
   }
   
   private IEnumerator CanAction_Corut()
   {
      yield return wfs_1;
      CanAction = true;
   }

   
   /// <summary>
   /// Second half of the first launch: camera animation, then after one second the camera follows
   /// the drone at lerp 0.8. After four more seconds the drone becomes the held item, the
   /// first-start flag is cleared, the player is freed, and the anchor is parented back at its
   /// saved local position with lerps returned to 1.
   /// </summary>
   private IEnumerator Dron_First_Start_Corut()
   {
      Player_Controller.CameraAnimator.SetTrigger("Camera_Shitok_Anim");
      yield return wfs_1;
      Player_Controller.CameraTarget = DronGO.transform;
      Player_Controller.CameraLerpSpeed = 0.8f;
      Player_Controller.PoseLerpSpeed = 0.8f;
      yield return wfs_4;
      DronLerp = false;
      DronState = true;
      GrabDroneMix();
      SetInventarNew();
      DronFistStart = false;
      PlayerBusy = false;
      Player_Controller.controller.enabled = true;
      DronInstanteTR_Parent.parent = transform;
      DronInstanteTR_Parent.localPosition = DronInstanteTR_DefTransform;
      Player_Controller.CameraLerpSpeed = 1f;
      Player_Controller.PoseLerpSpeed = 1f;
   }

   
   
   /// <summary>
   /// Difficulty 0 reduces device costs to 0.6 and flashlight and book costs to 0.3; 1 and 2 use
   /// full cost. Other values leave both unchanged.
   /// </summary>
   public void RashodDifficult(int _Dif)
   {
      if (_Dif == 1 || _Dif == 2)
      {
         GlobalEnergy_DIF_Score = 1;
         PhonarBook_DIF_Score = 1;
      }
      if (_Dif == 0)
      {
         GlobalEnergy_DIF_Score = 0.6f;
         PhonarBook_DIF_Score = 0.3f;
      }
   }


   /// <summary>
   /// Each call lowers the timer by frame time, and once per second, while power is at least 0.1,
   /// deducts the cost for EnergyID, clamps at 0 and refreshes the value text. On difficulty 0 the
   /// projector costs 0.5 times 0.6, 0.3 per deduction, so 30 power lasts 100 deductions. The book
   /// (EnergyID 0) is free when the Book_Autoload parameter, which hides the field of the same
   /// name, is true.
   /// </summary>
   public void CondensatorPower_Rashod(int EnergyID, bool Book_Autoload)
   {
      Timer_EnergyRashod -= Time.deltaTime;
      if (Timer_EnergyRashod <= 0 && CondensatorPower >= 0.1f)
      {
         if (EnergyID == 0 && !Book_Autoload)
         {
            CondensatorPower = CondensatorPower - (BookEnergy * PhonarBook_DIF_Score);
            Player_Controller.Vibro_Gamepad.Dual_ColorYellow_Energy();
         }
         
         if (EnergyID == 1)
         {
            CondensatorPower = CondensatorPower - (ProjectorEnergy * GlobalEnergy_DIF_Score);
            Player_Controller.Vibro_Gamepad.Dual_ColorYellow_Energy();
         }

         if (EnergyID == 2)
         {
            CondensatorPower = CondensatorPower - (TerminalEnergy * GlobalEnergy_DIF_Score);
            Player_Controller.Vibro_Gamepad.Dual_ColorYellow_Energy();
         }
         if (EnergyID == 3)
         {
            CondensatorPower = CondensatorPower - (ShitokEnergy * GlobalEnergy_DIF_Score);
            Player_Controller.Vibro_Gamepad.Dual_ColorYellow_Energy();
         }
         if (EnergyID == 4)
         {
            CondensatorPower = CondensatorPower - (ObogrevEnergy * GlobalEnergy_DIF_Score);
            Player_Controller.Vibro_Gamepad.Dual_ColorYellow_Energy();
         }
         if (EnergyID == 5)
         {
            CondensatorPower = CondensatorPower - (MetallBoxEnergy * GlobalEnergy_DIF_Score);
            Player_Controller.Vibro_Gamepad.Dual_ColorYellow_Energy();
         }
         if (CondensatorPower <= 0) { CondensatorPower = 0;}
         Condensator_SetPower();
         Timer_EnergyRashod = 1;   
      }
   }
   
   /// <summary>
   /// Spends one flashlight cost per call with no timer, so the rate follows how often
   /// PhonarCheckPower runs; the value text is refreshed only while the inventory is open.
   /// </summary>
   public void CondensatorPower_Rashod_Phonar()
   {
      if (CondensatorPower >= 0.1f)
      {
         CondensatorPower = CondensatorPower - (PhonarEnergy * PhonarBook_DIF_Score);
         if (CondensatorPower <= 0) { CondensatorPower = 0;}
         if (InventarOn)
         {
            Condensator_SetPower();
         }
      }
   }

   /// <summary>
   /// Shows the energy indicator when the condensator is owned by the first character. _IDVar 0
   /// also shows the number and fires Energy_Const; 1 fires Energy_Phonar only while the number is
   /// hidden.
   /// </summary>
   public void Condens_Power_Indikator_ON(int _IDVar)
   {
      if (ItemsAll[7] && Player_Controller.Player_ID == 0)
      {
         Condens_PowerGO.SetActive(true);
         if (_IDVar == 0)
         {
            Condens_Power_Text.gameObject.SetActive(true);
            if (Energy_Anim.gameObject.activeInHierarchy) { Energy_Anim.SetTrigger("Energy_Const");}
         }
         if(_IDVar == 1)
         {
            if (!Condens_Power_Text.gameObject.activeSelf)
            {
               if (Energy_Anim.gameObject.activeInHierarchy) { Energy_Anim.SetTrigger("Energy_Phonar");}
            }
         }
      }
   }

   /// <summary>
   /// Hides the energy icon image and fires Energy_Off when its object is active in the hierarchy.
   /// </summary>
   public void EnergyIcon_Off_Photomode()
   {
      Energy_Anim.gameObject.GetComponent<Image>().enabled = false;
      if(Energy_Anim.gameObject.activeInHierarchy) {Energy_Anim.SetTrigger("Energy_Off");}
   }
   
   public void Condens_Power_Indikator_OFF()
   {
      Condens_PowerGO.SetActive(false);
      Condens_Power_Text.gameObject.SetActive(false);
      if(Energy_Anim.gameObject.activeInHierarchy) {Energy_Anim.SetTrigger("Energy_Off");}
   }

   public void Condens_Power_Indikator_Set()
   {
      Condens_Power_Text.text = Convert.ToString(Mathf.Round(CondensatorPower)) + " /100";
   }
   
   /// <summary>
   /// Consumes the selected food or battery once the use bar fills; a one-second UseItemPause
   /// follows.
   /// </summary>
   public void UseItem_Done()
   {
      if (RightInventarInt == 14 && Eat >= 1)
      {

         if (Eat >= 1)
         {
            Eat -= 1;
         }

         ItemSettingsBlock_GO[2].GetComponent<Text>().text = Convert.ToString(Eat);
         // Difficulty is applied before the heal, so on difficulty 2 food adds 10; health is
         // capped at 100, hunger set to 0 and PowerForRun to 100.
         CheckFood_Heal_Of_Difficult();
         Player_Controller.Player_SoundController.EatSoundFunc();
         Heal = Heal + HungerAddHeal;
         Hunger = 0;
         HungerIcon.SetActive(false);
         Player_Controller.UstalostNull();
         if (Heal >= 100) { Heal = 100;}
         Player_Controller.PowerForRun = 100;
         // When the last item is used, the use bar closes and the row greys.
         if (Eat <= 0)
         {
            Use_Block_Off();
            SetColor_Item(14, 0);
         }
         else
         {
            SetColor_Item(14, 1);
         }
      }
      if (RightInventarInt == 15 && Battery >= 1)
      {
         if (Battery >= 1)
         {
            Battery -= 1;
         }

         ItemSettingsBlock_GO[2].GetComponent<Text>().text = Convert.ToString(Battery);
         Player_Controller.Player_SoundController.BatterySetSoundFunc();
         // A battery adds 33 energy, capped at 100, so 67 becomes 100; an open book gets its
         // screen light back.
         CondensatorPower = CondensatorPower + 33;
         
         if (BookState & !Game35MMState && !PhotoState) { Book_PowerOn();}
         
         if (CondensatorPower >= 100) { CondensatorPower = 100;}
         // Turning it off and on again restarts the glow object.
         Condens_Glow.SetActive(false);
         Condens_Glow.SetActive(true);
         Condensator_SetPower();
         Indication_Text_Invent_Update(true);
         if (Battery <= 0)
         {
            Use_Block_Off();
            SetColor_Item(15, 0);
         }
         else
         {
            SetColor_Item(15, 1);
         }
      }
      StartCoroutine(UseItemPauseSet());
   }

   /// <summary>
   /// Empties the use bar and stops the progress sound.
   /// </summary>
   public void UseShkala_Def()
   {
         Use_Shkala_TR.localScale = new Vector3(1, 0, 1);
         Use_Shkala_Cash = new Vector3(1, 0, 1);
         Player_Controller.Player_SoundController.ProgressSoundStop();
   }
   
   /// <summary>
   /// Fills the use bar by elapsed time while food or batteries remain, with a progress sound, and
   /// consumes the item at 0.98, after about one second of holding.
   /// </summary>
   public void UseShkala_Plus()
   {
      if (RightInventarInt == 14 && Eat >= 1 || RightInventarInt == 15 && Battery >= 1)
      {
         if (Use_Shkala_Cash.y <= 0.99f)
         {
            Use_Shkala_Cash.y += Time.deltaTime;
         }
         Use_Shkala_TR.localScale = Use_Shkala_Cash;
         Player_Controller.Player_SoundController.ProgressSoundFunc(Use_Shkala_Cash.y);
         if (Use_Shkala_Cash.y >= 0.98f)
         {
            UseItem_Done();
            UseShkala_Def();
         }
      }
   }
   
   /// <summary>
   /// Shows the use bar empty; Use_Block_Off hides it.
   /// </summary>
   public void Use_Block_On()
   {
      Use_Block.SetActive(true);
      Use_Shkala.SetActive(true);
      Use_Shkala_TR.localScale = new Vector3(1, 0, 1);
      Use_Shkala_Cash = new Vector3(1, 0, 1);
   }

   public void Use_Block_Off()
   {
      Use_Block.SetActive(false);
      Use_Shkala.SetActive(false);
   }

   /// <summary>
   /// A _State of 0 greys a right-list row and 1 lights it; other values leave it unchanged.
   /// </summary>
   public void SetColor_Item(int _ItemId, int _State)
   {
      if (_State == 0) { RightInventar[_ItemId].GetComponent<SpriteRenderer>().color = InventarColor_ItemOff;}
      if (_State == 1) { RightInventar[_ItemId].GetComponent<SpriteRenderer>().color = InventarColor_ItemOn;}
   }
   
   /// <summary>
   /// Opens the Key_Hacker_Screen for a tool action, creating it once and giving it the key
   /// manager. It then places the screen at (1000, 400, 500), shows the key upgrade screen and
   /// starts the key sounds.
   /// </summary>
   public void KeyHack_On(ToolAction component)
   {
      if (KeyScreen_GO == null)
      {
         KeyScreen_GO = Instantiate(KeyScreen_Prefab, transform.position, Quaternion.identity);
         KeyScreen_GO.GetComponent<Key_Hacker_Screen>().KeyManager = Player_Controller.KeyManager;
      }

      KeyScreen_GO.GetComponent<Key_Hacker_Screen>().Tool_Action = component;
      KeyScreen_GO.transform.position = new Vector3(1000, 400, 500);
      KeyScreen_GO.SetActive(true);
      KeyUpgrade1_Screen.SetActive(true);
      Player_Controller.Player_SoundController.Key_On.Play();
      Player_Controller.Player_SoundController.Key_Loop.Play();
   }
   
   /// <summary>
   /// Adds one charging step while power is at most Zaryadka_Predel minus the step, then refreshes
   /// the text; with defaults power climbs in 0.2 steps and stops at 3.
   /// </summary>
   public void Condens_Power_Zaryadka()
   {
      if (CondensatorPower <= Zaryadka_Predel - Zaryadka_Power)
      {
         CondensatorPower = CondensatorPower + Zaryadka_Power;
      }
      Condensator_SetPower();
   }

   public void ItemsNull()
   {
      CanTakeItem = false;
   }

   public void Frost_On()
   {
      FrostSmoke.Play();
   }
   
   public void Frost_Off()
   {
      FrostSmoke.Stop();
   }
   /// <summary>
   /// No-signal feedback: a sound, then Dorveno_Mind_Start_Uni(13) after 0.3 seconds; it may run
   /// again six seconds after that.
   /// </summary>
   private IEnumerator DronSignalOff()
   {
      DronSignalOff_Text = false;
      Player_Controller.Player_SoundController.NoPowerSound();
      yield return wfs_03;
      Player_Controller.CutSceneController.Dorveno_Mind_Start_Uni(13);
      yield return wfs_6;
      DronSignalOff_Text = true;
   }

   private IEnumerator UseItemPauseSet()
   {
      UseItemPause = true;
      yield return wfs_1;
      UseItemPause = false;
   }
   
   /// <summary>
   /// After 0.2 seconds, allows inventory opening again only if no inventory input is held, so the
   /// press that closed the menu does not also open the inventory.
   /// </summary>
   public void Invent_CanAfterMenu_Timer()
   {
      StartCoroutine( Invent_CanAfterMenu_TimerCorut());
   }
   
   private IEnumerator Invent_CanAfterMenu_TimerCorut()
   {
      yield return wfs_02;
      if (!Player_Controller.KeyManager.NewGamepadInput)
      {
         if (!Input.GetKey(Player_Controller.KeyManager.InventarKey) &&
             !Input.GetButton(Player_Controller.KeyManager.Invent_Gamepad))
         {
            Invent_CanAfterMenu = true;
         }
      }
      else
      {
         if (!Input.GetKey(Player_Controller.KeyManager.InventarKey))
         {
            if ((!Player_Controller.KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(CButton.Back, PlayerIndex.One)) ||
                (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerInventar.IsPressed()))
            {
               Invent_CanAfterMenu = true;
            }
         }
      }
   }

   /// <summary>
   /// Raises hunger by 0.01 in mode 0 or 0.02 in mode 1 per call while it is at most 101, except in
   /// photo mode. At 0.01 per call, hunger goes from 0 to 99 in 9900 calls.
   /// </summary>
   public void Hunger_Plus(int _HungerMode)
   {
      if (!Player_Controller.Photomode_Mode)
      {
         if (Hunger <= 101)
         {
            if (_HungerMode == 0) {Hunger = Hunger + 0.01f;}
            if (_HungerMode == 1) {Hunger = Hunger + 0.02f;}
         }

         // Когда хочет жрать
         if (Hunger >= 99)
         {
            // At 99 or more, the hunger sound and icon appear once and each call drains health;
            // below 99 the icon hides.
            if (!HungerIcon.activeSelf)
            {
               Player_Controller.Player_SoundController.HungrySignal();
               if(Player_Controller.Menu_Script.HudConfig == 1) { StartCoroutine(HungryIcon_Show());}
               HungerIcon.SetActive(true);
            }

            Hunger_Heal_Minus();
         }
         else
         {
            HungerIcon.SetActive(false);
         }
      }
   }

   private IEnumerator HungryIcon_Show()
   {
      HungryIcon.SetActive(true);
      yield return wfs_3;
      HungryIcon.SetActive(false);
   }
   
   /// <summary>
   /// Sets the food heal by difficulty: 30, 20 or 10; without a cutscene controller the last value
   /// stays.
   /// </summary>
   public void CheckFood_Heal_Of_Difficult()
   {
      if (Player_Controller.CutSceneController!=null)
      {
         if (Player_Controller.CutSceneController.DifID == 0)
         {
            HungerAddHeal = 30;
         }
         if (Player_Controller.CutSceneController.DifID == 1)
         {
            HungerAddHeal = 20;
         }
         if (Player_Controller.CutSceneController.DifID == 2)
         {
            HungerAddHeal = 10;
         }
      }
   }
   
   /// <summary>
   /// Detaches the DorvenoForDrone body and keeps it hidden at (-3000, -3000, -3000) until drone
   /// view places it.
   /// </summary>
   public void DorvenoForDrone_Spawn()
   {
      DorvenoForDrone.SetActive(false);
      DorvenoForDrone.transform.parent = null;
      DorvenoForDrone.transform.position = new Vector3(-3000, -3000, -3000);
   }

   /// <summary>
   /// Places the DorvenoForDrone body 0.18 below the player's foot point, facing this object's
   /// direction, links it to the foot point and matches the sitting state. Its light shows only
   /// when the flashlight is on.
   /// </summary>
   public void DorvenoForDrone_On()
   {
      DorvenoForDroneSwitch.SetObraz();
      DorvenoForDrone.SetActive(true);
      DorvenoForDrone.transform.position = new Vector3(Player_Controller.FootPoint.position.x, Player_Controller.FootPoint.position.y -0.18f, Player_Controller.FootPoint.position.z);
      DorvenoForDrone.GetComponent<DorvenoDroneScript>().TargetTR = Player_Controller.FootPoint;
      DorvenoForDrone.transform.eulerAngles = gameObject.transform.eulerAngles;
      DorvenoForDrone_Sit_or_Drone();
      if (PhonarGO.activeSelf) { DorvenoForDroneLight.SetActive(true);}
      else { DorvenoForDroneLight.SetActive(false);}
   }

   public void DorvenoForDrone_Off()
   {
      DorvenoForDrone.SetActive(false);
   }

   /// <summary>
   /// Stops the before-medkit memory coroutine if one runs and clears the handle.
   /// </summary>
   public void Corutine_Stop()
   {
      if (beforeMedCoroutine != null)
      {
         StopCoroutine(beforeMedCoroutine);
         beforeMedCoroutine = null;
      } 
   }

   /// <summary>
   /// Records the held tool (1), pistol (2) or uzi (3) before Back puts it away. StartCoroutine
   /// runs this up to the first wait at once, so the record is made before InventarReset clears the
   /// flags. It is cleared after four seconds.
   /// </summary>
   private IEnumerator Gamepad_BeforeMed_ItemSave()
   {
      if(ToolState||GunState||UziState)
      {
         if(ToolState) { Gamepad_BeforeMed_Item = 1;}
         if(GunState) { Gamepad_BeforeMed_Item = 2;}
         if(UziState) { Gamepad_BeforeMed_Item = 3;}
      }
      yield return wfs_4;
      Gamepad_BeforeMed_Item = 0;
   }
   
   
   /// <summary>
   /// Sets the DorvenoForDrone body's Sit bool from the player's sitting state; the two methods
   /// below set it only while the body exists and is active.
   /// </summary>
   public void DorvenoForDrone_Sit_or_Drone()
   {
      if (Player_Controller.SitState)
      {
         DorvenoForDroneAnim.SetBool("Sit", true);
      }
      if (!Player_Controller.SitState)
      {
         DorvenoForDroneAnim.SetBool("Sit", false);
      }
   }
   
   public void DorvenoForDrone_Sit()
   {
      if (DorvenoForDrone && DorvenoForDrone.activeSelf && DorvenoForDroneAnim)
      {
         DorvenoForDroneAnim.SetBool("Sit", true);
      }
   }

   public void DorvenoForDrone_Stay()
   {
      if (DorvenoForDrone && DorvenoForDrone.activeSelf && DorvenoForDroneAnim)
      {
         DorvenoForDroneAnim.SetBool("Sit", false);
      }
   }

   /// <summary>
   /// Drains 0.007 health per call from hunger, but not below 5, so hunger alone cannot lower
   /// health under that value.
   /// </summary>
   public void Hunger_Heal_Minus()
   {
      if (Heal >= 5)
      {
         Heal  = Heal - 0.007f;
      }
   }

   /// <summary>
   /// Shows the drone control hints as the texts L Shift and L Ctrl on keyboard, or gamepad sprites
   /// 10 and 11.
   /// </summary>
   public void DronButtons_Image_SetDescript()
   {
      if (Player_Controller.KeyManager.GamepadID == 0)
      {
         DronButt_Text[0].text = "L Shift";                                      
         DronButt_Text[1].text = "L Ctrl";

         DronButtons_Text.SetActive(true);
         DronButtons_Image.SetActive(false);
      }
      if (Player_Controller.KeyManager.GamepadID != 0)
      {
         DronButt_Img[0].sprite = Player_Controller.Buttons_Controller.ButtonImageFin[10];
         DronButt_Img[1].sprite = Player_Controller.Buttons_Controller.ButtonImageFin[11];
         DronButtons_Text.SetActive(false);
         DronButtons_Image.SetActive(true);
      }
   }
   public void FlashlightForDrone()
   {
   }
   
   /// <summary>
   /// Blocks quick-select: _Var 0 for 0.8 seconds after a put-away, _Var 1 for 1.1 seconds after a
   /// take. ForRes is set only for the first 0.55 seconds, so a put-away can cut into the second
   /// half.
   /// </summary>
   private IEnumerator Inventar_ItemTakePause_Cor(int _Var)
   {
      Inventar_ItemTakePause = true;
      if (_Var == 0) {  yield return wfs_08_Item; }
      if (_Var == 1)
      {
         Inventar_ItemTakePause_ForRes = true;
         yield return wfs_1_Item;
         Inventar_ItemTakePause_ForRes = false;
         yield return wfs_1_Item;
      }

      Inventar_ItemTakePause = false;
   }
   
   /// <summary>
   /// Toggles the flashlight object when Phonar_Base allows it, then runs PhonarOn or PhonarOff for
   /// pose, indicator and brightness, and plays the switch sound for the new state.
   /// </summary>
   public void FlashlightFunc()
   {
      if(Phonar_Base)
      {
         PhonarGO.SetActive(!PhonarGO.activeSelf);
         if(PhonarGO.activeSelf) 
         {
            PhonarOn();
         }
         else
         {
            PhonarOff();
         }
         Player_Controller.Player_SoundController.Flashlight_On(PhonarGO.activeSelf);
      }
   }
   #endregion
}
