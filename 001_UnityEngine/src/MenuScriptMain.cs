/*
 * Holds menu and game-wide state as fields shared across the partial class, plus small actions
 * that read and update them. Input setup waits for the InputManager singleton before enabling its
 * controls. The book, video and terminal counters each add one to a count, save it through
 * SaveController and, once the count reaches a threshold, unlock an achievement after a delay. The
 * glow methods move highlight transforms to the entry chosen by the current index fields and
 * refresh the matching text and images. TrackName_And_Time shows the cassette player's progress
 * and runs the end-of-track handling near the clip's end.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using System;


public partial class MenuScriptMain : MonoBehaviour
{

public bool CanAct;
public bool PauseAct;
public bool PauseShoot;
public bool Noclip;
public Config ConfigComponentNew;
public bool PauseEscape;
public bool SimpleControl_Mode;
public bool BackButtonPause;
public bool WindowMode;
public bool PhotoButtonState;
/// <summary>
/// Button-state flags kept between frames, private to the partial class.
/// </summary>
bool MenuButtonState;
bool MenuButtonState2;

bool MenuBackButtonState;
bool MenuBackButtonState2;
bool MenuBackButtonState3;

bool UseButtonState;
bool LBButtonState;
bool RBButtonState;

/// <summary>
/// Public flag readable by other components.
/// </summary>
public bool GameOver;

public float shaderTime;
public GameObject SteamWorksGO;
public GameObject ProfilerGO;
public GameObject SteamAchActivator;
public Demo_Menu DemoMenuGO;
public GameObject WishlistButton;

public GameObject DemoIcon;


public TextMesh Version;
public GameObject TimeControl;
public Enable_Teleports TimeControl_Enable_Teleports;
public PlayerController Player_Controller;
public Key_Manager KeyManager;
public Localization LocalizationComp;
public Save_Controller SaveController;
public LoaderScript Loader_Script;
public SceneLoaded Scene_Loaded;
public Subtitles_Interface SubtitlesInterface;
public Vibro_Gamepad_Manager Vibro_Gamepad;
public Garbage_Collector GarbageCollect;
public StreamingTextures Streaming_Textures;
public Subtitles_Interface Subtitles_InGame;
public GameObject PostProcessController;

public bool CanAct_Control;
public bool CutSceneOn;
bool Menu_OnOff_Pause;
GameObject MenuForDestroy;
/// <summary>
/// One value per entry, read outside the methods shown here.
/// </summary>
public float[] _LOD_Bias;


[Header("Photomode ________________________________________________________")]
public GameObject Photomode_GO;
public Photo_Mode PhotoMode_Comp;
public GameObject Photomode_Icon;
public TextMesh Photomode_Text;
public SpriteRenderer Photomode_Gamepad;
public SpriteRenderer Photomode_MainIcon;
public ButtonsController Buttons_Controller;
public int PhotoMode_Score;

[Header(" Cameras________________________________________________________")]
public Camera[] CameraMenu;
public Camera CameraGame;
public Camera Back_BlackCamera;
public AudioListener[] Audio_Listener;
public Animator CameraCutScene_Animator;

[Header(" Levels ________________________________________________________")]
public int FactGlavaNumber;
public int FactLevelNumber;
public GameObject AllSystem;
public string[] LevelsName;
public LevelsName_List[] Levels_Name_List_Glava; 

public GameObject LevelMarker;
public GameObject LoadScreen;

[Header(" Levels buttons________________________________")]
public int Levels_Vertical_ID;
/// <summary>
/// Column index into the LevelButton, Level_Text and Level_Image arrays of the current row.
/// </summary>
public int Levels_Horizontal_ID;
[Header(" Номера уровней из сохранений__________________________")]
public int Glava_ID;
public int Level_ID;

public LevelsList[]Levels_List;

public TextMesh GlavaName;
public MenuButton_new MenuButtonComponent;
public LevelDescript[] Level_Descript;


public SpriteRenderer LevelImage;
public TextMesh LevelText;
public Transform LevelGlow;
/// <summary>
/// Scratch vector for GlowTransformLoadLevel. It lets LevelGlowChapter take a new y while keeping
/// its own x and z.
/// </summary>
Vector3 LevelGlowChapterCash;
int LevelNumber;
public Transform LevelGlowChapter;

[Header(" ________________________________________________________")]
public int Menu_ID;
bool UpButton;
bool DownButton;
bool LeftButton;
bool RightButton;


/// <summary>
/// Index into MenuMain_List for the highlighted main-menu entry. GlowTransformMain reads it with no
/// range check.
/// </summary>
public int MenuMain_ID;
public Transform[]MenuMain_List;

[Header(" остальные слова в меню_________")]
public Transform[]MenuAnyWords;
public Transform[] GamepadMap;
public Transform GamepadMap_TR;
public TextMesh[] AddKeysButton;

[Header(" _______________")]
Vector3 MenuMain_GlowCash;
/// <summary>
/// Kept between calls. For a LangID outside the handled values, GlowTransformMain leaves x at the
/// last value it computed.
/// </summary>
Vector3 MenuMain_GlowCashScale;
public Transform MenuMain_Glow;


[Header(" Назад ________________________________________________________")]
public Transform BackButton;


[Header(" Пояснения к настрйокам  ________________________________________________________")]
public TextMesh SettingsDescript;
public TextMesh[] SettingsOther;
public Transform SettingsIconGlow;
public Transform[] SettingsIcon;
public SpriteRenderer[] SettingsIconSprite;
public Color[] SettingsIconColor;


[Header(" Блок Загрузки и Скип________________________________________________________")]
public Transform LoadGameBlock;
public TextMesh LoadText;

[Header(" Блок Создатели_______________________________________________________")]
public bool CreatorsBlockPause;
public Transform CreatorsBlock;
public int CreatorsBlock_ID_X;
public int CreatorsBlock_ID_Y;
public Transform[] CreatorsBlock_Project;
public Transform[] CreatorsBlock_Nets;
public TextMesh[] CreatorsBlock_Text;
public Transform CreatorsBlock_Glow;


[Header(" Блок DLC________________________________________________________")]
public int FactGlavaNumber_DLC;
public int FactLevelNumber_DLC;
public int[] Glava_ID_DLC;
public int[] Level_ID_DLC;

public Transform LoadDLCBlock;
/// <summary>
/// Row and column of the highlighted DLC button. They index DLC_List, DLC_Image and, offset by 29,
/// MenuAnyWords.
/// </summary>
public int DLC_Vertical_ID;
public int DLC_Horizontal_ID;
public Transform DLCGlow;
Vector3 DLCGlowChapterCash;
public Transform DLCGlowChapter;
public DLCList[]DLC_List;

public SpriteRenderer DLCImage;
[Header(" _______")]
public DLC_Loader DLCLoader;

[Header(" Блок Удалить данные ________________________________________________________")]
public int DeleteGame_ID;
public Transform DeleteBlock;
public Transform GlowDeleteGame;
public Transform[]DeleteGame_Yes_No;

[Header(" Блок Настройки ________________________________________________________")]
public Transform Settings_Glow;
Vector3 Settings_GlowCash;
Vector3 Settings_GlowCashScale;
Vector3 SettingsSelect_GlowCash;
Vector3 SettingsSelect_GlowCashScale;
public Transform SettingsSelect_Glow;
public Transform Resol_Accept;
public TextMesh ResolutionText;
public GameObject[]SelectStrelka;
public GameObject[]SelectStrelka2;
public Transform SettingsBlock;
public GameObject BlockMainButton;

[Header(" ____________________")]
public int Settings_ID;
public int Settings_1_ID;
public Transform SettingsGroup_1;
public Transform[]Settings_1_List;

public int Settings_1_2_ID;
public Transform SettingsGroup_1_2;
public Transform[]Settings_1_2_List;

public int Settings_2_ID;
public Transform SettingsGroup_2;
public Transform[]Settings_2_List;

public int Settings_3_ID;
public int Settings_3_2_ID;
public Transform SettingsGroup_3;
public Transform[]Settings_3_List;
public Transform[]Settings_3_2_List;
public int KeyCategory;
public Transform[]KeyCategoryTarget;

public int Settings_4_ID;
public Transform SettingsGroup_4;
public Transform[]Settings_4_List;

public int Settings_5_ID;
public Transform SettingsGroup_5;
public Transform[]Settings_5_List;

public GameObject ModelsZnak;

[Header(" Блок Дополнения ________________________________________________________")]
public GameObject MainMenuScene;
public Transform Addition_Block;
public Transform Addition_Glow;
public Transform Addition_Glow_Mouse;
public GameObject Addition_Glow_Base;
public GameObject Addition_Glow_Gallery;
float glow_X;
public Transform Baze_Add_Block;
public Transform Models_Block;
public Transform Gallery_Block;
public Transform Audio_Block;

public AudioSource Audio_Source_Music;
public AudioSource Audio_Source_Music_Cassete;
/// <summary>
/// Length of the current cassette clip, only read by TrackName_And_Time for its "/ total" part.
/// </summary>
TimeSpan _clipDuration;
/// <summary>
/// Compared in seconds against the cassette source's play time to detect the last second of a
/// track.
/// </summary>
float _timeLeft;
public AudioClip[] Audio_Clip_Music;
bool CassetePause;
public bool[] Audio_CassetteState;
public int Addition_ID;
int Addition_ID_Cash;
public Transform[]Addition_List;
bool AddElement_Pause;
public Transform[]Models_List;
public GameObject ModelsScene;

public MouseRotation_ModelMenu Rotation_Models;
public bool _RobotsMuseum_All;
public bool[]Models_State;
public bool[]Gallery_State;
Transform Gallery_List_Child;
public bool[]Audio_State;
public Transform[]Gallery_List;
public Sprite[]Gallery_Image;
public string[]Gallery_Image_Name;
public Sprite Gallery_None;
public SpriteRenderer Gallery_Image_Main;

public Transform[]Audio_List;
public string[]Track_List_Name;
public string Track_List_Name_Cash;
public TextMesh Track_Fact_Name;
public string Track_Null_Name;

public SpriteRenderer PlayIcon;
public GameObject PlayIconGlow;
public Color[] PlayIconColor;

[Header(" User Tracks________________________________________________________")]
public bool User_Tracks_Mode;
public PlayersCarTrack PlayersCarTrack_Comp;




[Header("Design ________________________________________________________")]
	public Color ColorText_On;
	public Color ColorText_Off;
	public Color ColorGlow_On;
	public Color ColorGlow_Off;

Transform ListChild;

public Material SpriteBase;
public Material SpriteNoise;
public SpriteRenderer SpriteKeysGlow;
public Color[] SpriteKeysGlow_Color;
public Font FontMenu;
public Material FontMenuMaterial;
Transform ListChildFont;


[Header("Res ________________________________________________________")]
public int[]Res_Fact;
public string Res_String;
public int ResID;
public int ResID_Cash;
public int[] Res_X_List;
public int[] Res_Y_List;
public float[] Herz;
public string[]AllRes;
public int AllResInt;
public int ResIntList;

[Header("Qual ________________________________________________________")]
public int QualID;
public string[]Qual_Name;

[Header("MB ________________________________________________________")]
public int MB_ID;


[Header("Lang ________________________________________________________")]
public int LangID;
public string[]Lang_Name;

[Header("Lang  Voice________________________________________________________")]
public int LangVoiceID;
public string[]On_Off_Sub;
public GameObject SubtitleReference;
public string[]On_Off_Dif;

public Sprite[] Difficult_Icon;
public SpriteRenderer Difficult_SpriteRend;
public Transform Difficult_Strelka;
public Animator Difficult_StrelkaAnim;
Vector3 Difficult_StrelkaCash;
[Header("HUD ________________________________________________________")]


public int HudID;


[Header("Vsinc ________________________________________________________")]

public int VsincID;
public string[]Vsinc_Name;

[Header("Brightness ________________________________________________________")]
public int BrighID;
public float BrighFloat;


[Header("Vol ________________________________________________________")]
public int VolID;
public float VolFloat;

[Header("Vol Music________________________________________________________")]
public int VolMusicID;
public float VolMusicFloat;

[Header("Vol Voice________________________________________________________")]
public int VolVoiceID;
public float VolVoiceFloat;
public AudioMixer MixerVoice;
[Header("Vol Effect________________________________________________________")]
public int VolEffectID;
public float VolEffectFloat;

[Header("SSAO ________________________________________________________")]
public int SSAOID;
public string[]On_Off;

[Header("SSR ________________________________________________________")]
public int SSRID;
public string[]On_Off_SSR;


[Header("Antial ________________________________________________________")]
public int AntialID;


[Header("Abber ________________________________________________________")]
public int AbberID;

[Header("VHS ________________________________________________________")]
public int VHSID;
public ContrastEnhance_VHS VHS_Effect_New;
public bool FlashBack_VHS;


[Header("Mouse Sens ________________________________________________________")]
public int MSensID;
public float MSensFloat;

[Header("Mouse soft ________________________________________________________")]

public int MSoftID;

[Header("MNaklon ________________________________________________________")]

public int MNaklonID;

[Header("Y Invert ________________________________________________________")]

public int YInvertID;
public string[]ColorCor_Name;



[Header("Head bob ________________________________________________________")]
public int HeadBobID;


[Header("Dron Sens  ________________________________________________________")]

public int DronSensID;
public float DronSensFloat;

[Header("Gamepad ________________________________________________________")]
public int SteamDeck;
public int GamepadID;
public string[]GamepadName;
public Transform[] Gamepad_ButtonPoints_Xbox;

[Header("GamepadCar ________________________________________________________")]
public int CarGaz;
public int CarGazReverse;
public int CarTormoz;


[Header(" Resolution Proportion_____________________________________________________________")]

public float Proportion;
public float MenuLeftBlockOffset;
float Resol_X_Proport;
float Resol_Y_Proport;
public Transform LeftBlockMenu;
public Transform RightBlockMenu;
float TimerResol;

[Header(" Key Block _____________________________________________________________")]

public string KeyReserve;
Transform ListKeyChild;
public KeyCode KeyCodeCash;
public bool KeyPause;

[Header(" TimerTest _____________________________________________________________")]

public GameObject Timer_Test;


[Header(" GUI _____________________________________________________________")]
public Animator BlackScreen_Global;
public Canvas BlackScreen_Canvas;
public GameObject BlackTone_When_Options;
public Image BlackScreen_Image;

[Header(" Sounds _____________________________________________________________")]
public AudioSource EnterLevel_Sound;
public AudioSource MenuAmbient;
public AudioSource Music_HorrorAstral_1;
public AudioSource Music_Stranger_Long;
public AudioSource Music_Stranger_Small;
public AudioSource Music_HomeCold;
public AudioSource Music_HomeCold_Car;
public AudioSource Music_Glava;
public AudioSource Music_ToTranslator;
public AudioSource Music_TrevogaAfterCrush;
public AudioSource SoundCarFinishDoor;
public AudioSource MusicAfterNightBaza;
public AudioSource MusicToPepelac;
public AudioSource MusicPoligon;
public AudioSource MusicToHospital;
public AudioSource Ultrasound;
public AudioSource UltrasoundSmall;
public AudioSource GitarToRiver;
public AudioSource MusicTransferToRan;
public AudioSource Music_GitalAfterRAN;
public AudioSource Music_ScoolRadio;
public AudioSource Music_ToSCP;
public float[] Music_Perehod_Volume;
public float[] Music_Perehod_Pitch;

[Header("Achievment  ________________________________________________________")]
public Ach_Activator Achievment_Controller;

[Header("Sound  ________________________________________________________")]
public MenuShader_Update MenuShaderUpdate;

[Header("Save Icon  ________________________________________________________")]
public GameObject SaveIconMenu;

[Header("Stats  ________________________________________________________")]
public int BookScore;
public TextMesh BookStats;
public int VideoScore;
public TextMesh VideoStats;
public int TerminalScore;
public TextMesh TerminalStats;

[Header("Restart Mode  ________________________________________________________")]
	public bool RestartMode_Biblio;
	public bool RestartMode_HomeBabka;
	public bool RestartMode_RiverLebedka;
	public bool RestartMode_Tower;
	public bool RestartMode_Railstation;
	public bool RestartMode_AfterBabkaBattle;
	public bool RestartMode_BabkaFlash;
	public bool RestartMode_NightForest1;
	public bool RestartMode_NightForest2;
	public bool RestartMode_BeforePlotina;

	public int MedicBlock_Subtitles;

[Header("PovtorMetka  ________________________________________________________")]
	public int SCP_BattleScene;
	public int Home_Roof_LookBot_metka;
	public int Home_Roof_FastStairs;
	public int Tunnel_Robot_metka;
	public int Pogonya_metka;
	public int Reka_metka;

[Header("New_Input  ________________________________________________________")]


public InputManager InputManager_GO;
/// <summary>
/// Stays null until InputSystem_Set_Corut finishes. Code that uses it before then has no controls
/// to read.
/// </summary>
New_Input controlsNew;

/// <summary>
/// Does nothing unless KeyManager is in New_Input_Mode, so the coroutine is started only in that
/// mode.
/// </summary>
public void InputSystem_Set ()
{
	if(KeyManager.New_Input_Mode)
	{
		StartCoroutine (InputSystem_Set_Corut());
	}
}
IEnumerator InputSystem_Set_Corut ()
{
	// Real-time wait, so a paused game (timeScale 0) still moves past this delay.
	yield return new WaitForSecondsRealtime (0.1f);
	// Polls once per frame until the singleton exists. If it never appears, the coroutine keeps
	// waiting.
	while(InputManager.Instance == null)
	{
		yield return null;
	}

	controlsNew = InputManager.Instance.controlsNew;
	// The controls must be enabled before any of their actions report input.
	controlsNew.Enable();
	Debug.Log ("New_Input - DONE !!!!!!!!!!!!!!! ");
}



/// <summary>
/// Adds one to the book counter and stores it. The last three SaveStats arguments mark which stat
/// changed: 1,0,0 for books, 0,1,0 for videos and 0,0,1 for terminals.
/// </summary>
public void BookScoreFunc ()
{
	BookScore+=1;

	// The check is >=, so the call that reaches the threshold starts the achievement coroutine,
	// and every later call starts another one.
	if(BookScore>= BookScore_MaxForAch)
	{
		StartCoroutine(BookScoreFunc_Ach());
	}

	SaveController.SaveStats(FactGlavaNumber, FactLevelNumber, 1, 0, 0);
}

/// <summary>
/// Waits 3 seconds of scaled time before unlocking, so the wait stops while timeScale is 0. The id
/// passed is a fixed value.
/// </summary>
IEnumerator BookScoreFunc_Ach ()
{
	yield return new WaitForSeconds (3);
	Achievment_Controller.Ach_Activation(27);	
}

/// <summary>
/// Same pattern as BookScoreFunc for the video counter, with its own threshold and achievement id.
/// </summary>
public void VideoScoreFunc ()
{
	VideoScore+=1;

	if(VideoScore>= VideoScore_MaxForAch)
	{
		StartCoroutine(VideoScoreFunc_Ach());
	}

	SaveController.SaveStats(FactGlavaNumber, FactLevelNumber, 0, 1, 0);
}

IEnumerator VideoScoreFunc_Ach ()
{
	yield return new WaitForSeconds (3);
	Achievment_Controller.Ach_Activation(38);	
}


/// <summary>
/// Same pattern as BookScoreFunc for the terminal counter, with its own threshold and achievement
/// id.
/// </summary>
public void TerminalScoreFunc ()
{
	TerminalScore+=1;

	if(TerminalScore>= TerminalScore_MaxForAch)
	{
		StartCoroutine(TerminalScoreFunc_Ach());
	}
	SaveController.SaveStats(FactGlavaNumber, FactLevelNumber, 0, 0, 1);
}

IEnumerator TerminalScoreFunc_Ach ()
{
	yield return new WaitForSeconds (3);
	Achievment_Controller.Ach_Activation(37);	
}





/// <summary>
/// Gives DLCLoader a reference to this component before asking it to check, so the loader can call
/// back into the menu.
/// </summary>
public void Check_DLC ()
{
	DLCLoader.Menu_Script_Main = GetComponent<MenuScriptMain> ();
	DLCLoader.Check_DLC ();
}



public void TrackName_And_Time ()
{



			// Only updates while Menu_On is set and the cassette source is playing. Otherwise the
			// label keeps its last text.
			if(Menu_On && Audio_Source_Music_Cassete.isPlaying)
			{
				// Converts the play position in seconds to a TimeSpan, so 75.4 s formats as "1:15"
				// with the "m\:ss" pattern (minutes and two-digit seconds).
				TimeSpan t = TimeSpan.FromSeconds(Audio_Source_Music_Cassete.time);
				string Time_Now = t.ToString("m\\:ss");
				string Time_End = _clipDuration.ToString("m\\:ss");

				// Builds a label such as "Name  1:15 / 3:02" from the cached track name, the
				// current time and the clip length.
				Track_Fact_Name.text = Track_List_Name_Cash+"  "+Time_Now +" / "+ Time_End;	

				// Runs once the remaining time is one second or less. For example, _timeLeft 182
				// and time 181.2 give 0.8, which runs the end-of-track handling. It can fire on
				// several frames in a row until playback stops.
				if(_timeLeft - Audio_Source_Music_Cassete.time <= 1)
				{
					MusicCasseteOff_Indikaciya ();
				}										
			}
}






/// <summary>
/// Fixed menu volumes: music at 0.6 and ambient at 0.3. MenuMusic_Min mutes both without stopping
/// playback.
/// </summary>
public void MenuMusic_Norm ()
{
	Audio_Source_Music.volume = 0.6f;
	MenuAmbient.volume = 0.3f;
}

public void MenuMusic_Min ()
{
	Audio_Source_Music.volume = 0;
	MenuAmbient.volume = 0;
}




/// <summary>
/// Moves the main-menu glow to the y of the selected entry and stretches it to fit that entry's
/// text length.
/// </summary>
public void GlowTransformMain ()
{
	MenuMain_GlowCash = MenuMain_Glow.localPosition;
	// Only y is replaced, so the glow keeps its own x and z and slides vertically between entries.
	MenuMain_GlowCash.y = MenuMain_List[MenuMain_ID].localPosition.y;
	MenuMain_Glow.localPosition = MenuMain_GlowCash;

	// Width grows by 0.06 per character for these languages. A 10-character label gives 0.5 + 0.6
	// = 1.1.
	if(LangID == 0 || LangID == 1 || LangID == 2 || LangID == 4 || LangID == 5 || LangID == 6 || LangID == 7 || LangID == 8)
	{
		// GetComponent runs on every call, so each MenuMain_List entry needs a TextMesh or this
		// line throws.
		MenuMain_GlowCashScale.x =  0.5f + MenuMain_List[MenuMain_ID].gameObject.GetComponent<TextMesh>().text.Length * 0.06f;
	}

	// LangID 3 uses 0.1 per character, so the same 10 characters give 0.5 + 1.0 = 1.5.
	if(LangID == 3)
	{
		MenuMain_GlowCashScale.x =  0.5f + MenuMain_List[MenuMain_ID].gameObject.GetComponent<TextMesh>().text.Length * 0.1f;
	}

	MenuMain_GlowCashScale.y =  1;
	MenuMain_GlowCashScale.z =  1;
	MenuMain_Glow.localScale = MenuMain_GlowCashScale;

}

/// <summary>
/// Puts the glow at the world position of the chosen answer. DeleteGame_ID must index
/// DeleteGame_Yes_No.
/// </summary>
public void GlowTransformDeleteGame ()
{
	GlowDeleteGame.position= DeleteGame_Yes_No[DeleteGame_ID].position;
}

public void GlowTransformLoadLevel ()
{



// Places the level glow at the world position of the selected button in the grid.
LevelGlow.position= Levels_List[Levels_Vertical_ID].LevelButton[Levels_Horizontal_ID].position;
LevelGlowChapterCash = LevelGlowChapter.localPosition;
// Copies the glow's local y into the chapter marker, so the marker follows the selected row while
// keeping its own x and z.
LevelGlowChapterCash.y = LevelGlow.localPosition.y;
LevelGlowChapter.localPosition = LevelGlowChapterCash;

// Text and image come from Level_Descript using the same row and column as the button. Both arrays
// need to line up with Levels_List.
LevelText.text = Level_Descript[Levels_Vertical_ID].Level_Text[Levels_Horizontal_ID];
LevelImage.sprite = Level_Descript[Levels_Vertical_ID].Level_Image[Levels_Horizontal_ID];

// The chapter title is chosen by row alone, from SubtitlesInterface.GlavaName.
GlavaName.text =SubtitlesInterface.GlavaName[Levels_Vertical_ID];

}

/// <summary>
/// DLC version of GlowTransformLoadLevel, working on DLC_List with the DLC row and column indices.
/// </summary>
public void GlowTransformLoadDLC ()
{
DLCGlow.position= DLC_List[DLC_Vertical_ID].DLCButton[DLC_Horizontal_ID].position;
DLCGlowChapterCash = DLCGlowChapter.localPosition;
DLCGlowChapterCash.y = DLCGlow.localPosition.y;
DLCGlowChapter.localPosition = DLCGlowChapterCash;

// Width is 0.5 plus 0.08 per character of the row's label, taken from MenuAnyWords at index 29
// plus the row. Row 1 reads element 30, and a 12-character label gives 1.46. The y and z scale are
// taken from DLCGlow.
DLCGlowChapter.localScale = new Vector3 (0.5f+MenuAnyWords[29+DLC_Vertical_ID].gameObject.GetComponent<TextMesh>().text.Length*0.08f ,DLCGlow.localScale.y,DLCGlow.localScale.z);

// The preview image comes from the selected row's DLC_Image array, at the same column as the
// button.
DLCImage.sprite = DLC_List[DLC_Vertical_ID].DLC_Image[DLC_Horizontal_ID];

}



}
