using System.Collections;
using UnityEngine;
using UnityEngine.Playables;

/// <summary>
/// The shared part of the cutscene controller: the scene references and state that the other
/// pieces read and write, and the common steps around a cutscene (prepare, skip prompt, camera
/// targets, danger music).
/// </summary>
public partial class CutScene_Controller : MonoBehaviour
{
    [Header(" Scene ________________________________________________________")]
    public SceneLoaded Scene_Loaded;
    public Spawn_Controller SpawnController;
    public Save_Trigger[] Save_Trigger_Comp;

    [Header(" Cameras ________________________________________________________")]
    public Camera CameraCutScene;
    public Animator CameraCutScene_Animator;
    public Camera CameraInTimeline;
    public Camera CameraInTimeline2;
    public GameObject PostProcessControllerAnim;

    [Header(" Timelines ________________________________________________________")]
    public PlayableDirector[] director;
    public PlayableDirector director_ForPause;
    public PlayableDirector director_ForPause2;

    [Header(" Objects ________________________________________________________")]
    public GameObject[] Elements_Act;
    public GameObject[] CutSceneElements;
    public GameObject[] Element_On;
    public GameObject[] Element_Off;
    public GameObject[] ElementsScript;
    public GameObject[] MimicScript;
    public GameObject Partner_For_Off;
    public GameObject TriggerFinalDead;
    public GameObject RobotForHeart;
    public GameObject FinalTitles;
    public GameObject FinalTitles_Fin;

    [Header(" Sound ________________________________________________________")]
    public AudioSource[] Music;
    public AudioSource[] Sound;
    public AudioSource[] VoiceSource;
    public AudioSource VoicePartner;
    public AudioSource VoicePartnerCut;
    public AudioSource Danger_Music;
    public AudioSource Battle_Music;
    public AudioSource MusicForDead;
    public AudioSource MusicForLocker;
    public AudioClip[] Audio_Clip;
    public AudioClip[] Audio_ClipRandom;
    private int Audio_ClipRandom_ID;

    [Header(" Light and Fog ________________________________________________________")]
    public Color[] FogColor;
    public float[] Fog_Level;
    public Material[] SkyBox;
    public Color[] Light_Global_Color;
    public Color[] Light_ColorCor;
    private float FogCash;
    public Light_Distance_Culling Light_Dist_Culling;
    public Trigger_Terrain_Lightmap[] Terrain_Lightmap;
    public Scene_VFX Scene_VFX_Comp;
    public Frost_System FrostSystem;
    public Material Water_Blur_Mat;
    public Color Water_Blur_Mat_Color;
    public bool FlashBack_VHS_On;

    [Header(" Cars and Boat ________________________________________________________")]
    public MSSceneControllerFree Car_Component_1;
    public MSVehicleControllerFree Car_Component_2;
    public MSVehicleControllerFree Car_Component_2_2Var;
    public CarButtonGUI Car_ButtonGUI;
    public Transform CarPose;
    public Transform CarPose_Marker;
    public Transform[] TargetCar;
    public Material CarMaterial;
    public Material CarMaterial_New;
    public int CarDamage;
    public int Damage_Comment;
    public Boat_Script BoatScript_Comp;

    [Header(" Characters ________________________________________________________")]
    public Buratino_Controller BuratinoController_Spider;
    private Transform Target_CashSpider;
    public MuhomorHornSound MuhomorHornSound_Comp;
    public Personage_Talk_Trigger PersonageTalkTrigger;

    [Header(" Code and Quests ________________________________________________________")]
    public Code_Puzzle CodePuzzle;
    public TextMesh[] CodeText;
    public int[] CollectorCode = new int[3];
    public bool CodeDone;
    public bool FinalGateOpen;
    public bool CardHave;
    public bool TimerToCodeStart;
    public Transform[] TargetForQuest;
    public int GarageScore;

    [Header(" State ________________________________________________________")]
    public int Cut_ID;
    public int CutScene_ID;
    public int Sub_ID;
    public int Subtitles_Poryadok;
    public int Subtitles_Preryvanie;
    public int Partner_UniversalPhrase;
    public bool ButtonGide;
    public bool Subtitles_CameraProjector;
    public string Invent_Button_Text_Str;
    public int Battle_ID;
    public int Battle_Score;
    public bool Battle_Check_DeadMob;
    public bool BattleSCPDone;
    public bool Spider_Battle_Phasa2;
    public bool DronSpawn_FinalBattle;
    public bool SCP_Door;
    public bool MuhomorVibros;
    public bool PartnerGotovoPhrase;
    public bool FirstMedic;
    public bool ChangeDronLayer;
    public int DoorState_Cash;
    public bool DoorLockTriggerState_Cash;
    public int Uzel_Done;

    private Coroutine typingCoroutinePartner;
    private Coroutine typingCoroutineDorveno;
    private Coroutine typingCoroutineDorvenoMind;


    /// <summary>
    /// Starts the cutscene set in CutScene_ID (the caller sets Cut_ID and CutScene_ID first):
    /// 11 is the museum intro, 21 the base sunset and 101 the passage, each with the same steps as
    /// the chapter code that starts it directly.
    /// </summary>
    public void CutScene()
    {
        CutSceneReady_All();

        if (CutScene_ID == 11)
        {
            CutSceneElements[0].SetActive(true);
            if (Scene_Loaded.Menu_Script) Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
            director[0].Play();
        }
        if (CutScene_ID == 21)
        {
            StartCoroutine(CutScene_Zakat_1_Anim());
        }
        if (CutScene_ID == 101)
        {
            StartCoroutine(CutScene_Perehod_1_Anim());
        }
    }

    /// <summary>
    /// The reverse of CutScene_End_Standart: the cutscene camera becomes the game camera, the
    /// listener and the light culling follow it, and the skip prompt is queued when CanSkipButton
    /// is set. Control, timelines and Cut_ID are left to the caller.
    /// </summary>
    public void CutSceneReady_All()
    {
        Scene_Loaded.Menu_Script.CutSceneOn = true;

        if (MimicScript != null)
        {
            for (int i = 0; i < MimicScript.Length; i++)
            {
                MimicScript[i].SetActive(true);
            }
        }

        // The player camera is switched off and the cutscene camera takes its place as the game
        // camera; CutScene_End_Standart hands it back to the player camera.
        Scene_Loaded.Menu_Script.CameraGame.enabled = false;
        Scene_Loaded.Menu_Script.CameraGame = CameraCutScene;
        Scene_Loaded.Menu_Script.CameraGame.enabled = true;
        Scene_Loaded.Menu_Script.Back_BlackCamera_On();

        // The player's listener rides on the cutscene camera, so the scene is heard from the shot.
        Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.parent = CameraCutScene.gameObject.transform;
        Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.localPosition = new Vector3(0, 0, 0);
        Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);

        Light_Dist_Culling_Set(1);

        if (CanSkipButton)
        {
            StartCoroutine(SkipButton());
        }
    }

    /// <summary>
    /// The prompt shows 2 s into the cutscene, and only if skipping is still allowed and the
    /// cutscene is still running then; callers that clear CanSkipButton right after
    /// CutSceneReady_All keep it hidden.
    /// </summary>
    IEnumerator SkipButton()
    {
        yield return wfs_2;
        if (CanSkipButton && Cut_ID == 1)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SKIP_Button_Set();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SKIP_Button_Block.SetActive(true);
        }
    }

    /// <summary>
    /// The bar scene is a timeline without CutSceneReady_All; its script shows the prompt itself
    /// at the moment it may be skipped, with no delay.
    /// </summary>
    public void SkipButton_Barmen(int _ID)
    {
        if (CanSkipButton)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SKIP_Button_Set();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SKIP_Button_Block.SetActive(true);
        }
    }

    public void SkipButtonOff()
    {
        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SKIP_Button_Block)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SKIP_Button_Block.SetActive(false);
        }
    }

    /// <summary>
    /// The post-process animator resets its cutscene effects; PostProcessControllerAnim must be
    /// fetched before the call.
    /// </summary>
    public void Skip_CutScene_Effects()
    {
        if (PostProcessControllerAnim)
        {
            PostProcessControllerAnim.SendMessage("Skip_CutScene_Effects");
        }
    }

    /// <summary>
    /// Hands the player's body and view to PlayerPoseTarget and CameraTarget, which the caller
    /// sets; the controller is left as it is.
    /// </summary>
    public void Player_Camera_TargetOn()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = false;
    }

    /// <summary>
    /// Gives body and view back to the player; the caller re-enables the controller after this.
    /// </summary>
    public void Player_Camera_TargetOff()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = true;
    }

    /// <summary>
    /// Holds the player where the caller put them, looking at CameraTarget: no pose target, so
    /// nothing pulls the body, and neither walking nor looking works until Player_UnFreeze.
    /// </summary>
    public void PlayerFreeze()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = null;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = false;
    }

    public void Player_UnFreeze()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = true;
    }

    /// <summary>
    /// Bots call this every frame while they see the player: the music starts from silence and
    /// fades in, and a fade-out in progress is cancelled.
    /// </summary>
    public void Danger_Music_On()
    {
        Sound_FadeLevel _Fade = Danger_Music.gameObject.GetComponent<Sound_FadeLevel>();
        _Fade.SoundOff = false;
        if (!Danger_Music.isPlaying)
        {
            Danger_Music.volume = 0f;
            Danger_Music.Play();
        }
        _Fade.SoundOn = true;
    }

    /// <summary>
    /// Fades the music out; the fade component stops the source when it is silent.
    /// </summary>
    public void Danger_Music_Off()
    {
        if (Danger_Music.isPlaying)
        {
            Sound_FadeLevel _Fade = Danger_Music.gameObject.GetComponent<Sound_FadeLevel>();
            _Fade.SoundOn = false;
            _Fade.SoundOff = true;
        }
    }

    public void MuseyStart(int _ID)
    {
        StartCoroutine(MuseyStart_Corut(_ID));
    }

    // The three museum level set-ups below switch objects of the museum scene that no code
    // names; MuseyStart_Corut does the rest of each level's start itself.
    public void Musey_3_Podval()
    {
    }

    public void Musey_3_4_Level()
    {
    }

    public void Musey_4Level()
    {
    }

    // The line the partner says about the frost is not named by the trigger that calls this.
    public void PartnerTalkAboutFrost()
    {
    }

    /// <summary>
    /// A thought without a delay, as Dorveno_Mind(ID, 0).
    /// </summary>
    public void Dorveno_Mind(int ID)
    {
        Dorveno_Mind(ID, 0);
    }
}
