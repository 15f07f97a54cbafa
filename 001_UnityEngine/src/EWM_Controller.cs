/*
 * Runs the menu of an in-game handheld screen. While EWM_Screen is active and the inventory is
 * closed, Update reads either legacy Input or gamepad/new-input actions and turns them into calls
 * to Up, Down, Use and BackFunc. MenuAll_ID is the shared state that picks the visible view, and
 * Menu1_ID and Messages_List_ID hold the highlighted entry, which GlowTransform moves a highlight
 * to. Use and BackFunc start short coroutines that switch blocks and MenuAll_ID after a delay of
 * about 0.1 s. Camera views copy a pose from TakeItem and fire one-shot story calls. SetText fills
 * message strings and labels from Menu_Script's subtitle tables.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EWM_Controller : MonoBehaviour
{
    /// <summary>
    /// Edge flag for the gamepad use button. It is true while the button is released, and Use fires
    /// on the first released frame after a press. Because it starts false, Use also fires on the
    /// first frame the screen is handled with the button up.
    /// </summary>
    private bool UseButtonUpState;
    /// <summary>
    /// Edge flag for the gamepad back button, so BackFunc fires once per press rather than every
    /// frame it is held.
    /// </summary>
    private bool BackButtonState;
    public GameObject KrestikNolik_GO;
    public Transform KrestikNolik_Pose;
    public GameObject Game_Pepelac_GO;
    public Transform Game_Pepelac_Pose;
    public TakeItem Take_Item;
    public Key_Manager KeyManager;
    public MenuScriptMain Menu_Script;
    public PlayerController Player_Controller;
    public GameObject EWM_Screen;
    /// <summary>
    /// Counts camera views started in ScreenCamera_On. From the sixth view on, every view calls
    /// Ach_Activation(44, 0f) again.
    /// </summary>
    public int EWM_CameraScore;
    /// <summary>
    /// Copied from Take_Item.Dorveno_EWM_ID at the start of each camera view. Values 1, 2 and 3
    /// pick a one-shot event, and setting it to 0 clears the event.
    /// </summary>
    public int Dorveno_EWM_ID;
    /// <summary>
    /// Selects which set of subtitle indices SetText and SetText_Corut use for messages and list
    /// labels. Only the values 0 and 1 are handled.
    /// </summary>
    public int Dorveno_EWM_ID2;
    /// <summary>
    /// Latches for the vertical axis, so a stick held past ±0.4 moves the cursor one step until it
    /// returns inside the threshold.
    /// </summary>
    public bool UpBut;
    public bool DownBut;
    /// <summary>
    /// Per Up, Down, Use and BackFunc, 3 is audio, 4 is games and 5 is cameras.
    /// </summary>
    public int MenuAll_ID;//0-Main, 1-Messages_List, 2-Messag_Text
    public GameObject Menu_Block;
    public GameObject Menu2_Block;
    /// <summary>
    /// Index into Menu1_List. Use acts on the values 1 to 4, and 0 has no action. Entry 4 is
    /// skipped while its object is inactive.
    /// </summary>
    public int Menu1_ID;
    public Transform Menu1_Glow;
    /// <summary>
    /// Scratch vector so only the x coordinate of a highlight is changed.
    /// </summary>
    private Vector3 TransformCash;
    public Transform[] Menu1_List;
    [Header(" System   _____________________________________________________________")]
    public GameObject System_Block;
    public TextMesh BackText;
    public SpriteRenderer BackButtonImage;
    public TextMesh BackKey;
    public TextMesh ActMain_Text;
    public SpriteRenderer ActMain_ButtonImage;
    public TextMesh ActMain_Key;
    public TextMesh ActText;
    public SpriteRenderer ActButtonImage;
    public TextMesh ActKey;
    public TextMesh SelectText;
    public SpriteRenderer SelectButtonImage;
    public TextMesh SelectkKey;
    [Header(" Messages   _____________________________________________________________")]
    public GameObject Messages_Block;
    public GameObject Messages_Block_Text;
    public GameObject Messages_Block_List;
    /// <summary>
    /// One cursor shared by the message, audio, games and camera lists. It is reset to 0 each time
    /// one of those lists opens.
    /// </summary>
    public int Messages_List_ID;
    public Transform Messages_List_Glow;
    public Transform[] Messages_List;
    public TextMesh TextMessage;
    /// <summary>
    /// Holds the raw message being rendered by Message_Open.
    /// </summary>
    private string TextMessage_Cash;
    private string Simbol;
    private string Simbol2;
    [Header(" Audio   _____________________________________________________________")]
    public GameObject Audio_Block;
    public Transform Audio_List_Glow;
    public Transform[] Audio_List;
    /// <summary>
    /// True while a song plays. Use on the same entry flips it, and Use on another entry sets it.
    /// </summary>
    public bool PlayState;
    /// <summary>
    /// Index of the last song chosen. With its default of 0, the first Use on entry 0 toggles
    /// PlayState instead of forcing it on.
    /// </summary>
    private int AudioID_Cash;
    /// <summary>
    /// Index 0 is shown while playing and index 1 while stopped.
    /// </summary>
    public Sprite[] SpritePlay;
    public SpriteRenderer PlayButton;
    public TextMesh AudioPlay_Text;
    public string[] SongName;
    [Header(" Games   _____________________________________________________________")]
    public GameObject Games_Block;
    /// <summary>
    /// -1 means no game is open, 0 and 1 mark the open game. While it is 0 or 1, Up does nothing
    /// and cursor clicks are muted.
    /// </summary>
    public int Games_ID = -1;
    public Transform Games_List_Glow;
    public Transform[] Games_List;
    [Header(" Cameras   _____________________________________________________________")]
    public Camera Cameras_Component;
    public GameObject Cameras_Block;
    public Transform Cameras_List_Glow;
    public Transform[] Cameras_List;
    public GameObject Cameras_Screen;
    public TextMesh CameraNumber;
    [Header(" Words Data   _____________________________________________________________")]
    public string Words;
    public TextMesh[] WordsList;
    public TextMesh[] WordsList2;
    private int WordsList_ID;
    public string[] Messages_String;
    public GameObject[] BackButton;
    private string WordsCash;
    [Header(" _____________________________________________________________")]
    public AudioSource EWM_click;
    public AudioSource EWM_Music;
    public AudioClip EWM_click_Sound, EWM_Enter_Sound, EWM_CamOn_Sound;
    public AudioClip[] EWM_Music_Sound;
    /// <summary>
    /// Countdown for manual camera renders. The first render comes after 1 s, then every 0.2 s
    /// while the camera screen stays active.
    /// </summary>
    private float CameraTimer = 1f;
    public Material ScreenMat;
    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;
    /// <summary>
    /// Hides main entry 4. Up and Down then step over it, so Use can no longer open the camera
    /// list.
    /// </summary>
    public void BabkaFlashback()
    {
        Menu1_List[4].gameObject.SetActive(false);
    }
    void Start()
    {
        // InputManager may be absent, in which case controlsNew stays null and every new-input
        // branch below is skipped by its null check.
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }
        Default();
    }
    /// <summary>
    /// Shows the main block and hides message views. MenuAll_ID is not reset here.
    /// </summary>
    public void Default()
    {
        BackText.gameObject.SetActive(false);
        Menu2_Block.SetActive(false);
        Menu_Block.SetActive(true);
        Messages_Block.SetActive(false);
        Messages_Block_List.SetActive(false);
        Messages_Block_Text.SetActive(false);
    }
    void Update()
    {
        // All input handling and camera rendering need the screen to be shown, a player controller
        // and a closed inventory.
        if (EWM_Screen && EWM_Screen.activeSelf && Player_Controller && !Player_Controller.InventarController.InventarOn)
        {
            // Legacy path: Use fires on button or key release, BackFunc on press.
            if (!KeyManager.NewGamepadInput)
            {
                if (Input.GetButtonUp(KeyManager.Enter) || Input.GetKeyUp(KeyManager.EnterKey))
                {
                    Use();
                }
                if (Input.GetKeyDown(KeyManager.Probel) || Input.GetButtonDown(KeyManager.Back))
                {
                    BackFunc();
                }
                // The axis is read twice per frame with a 0.4 dead zone. The latches turn a held
                // stick into single steps.
                if (Input.GetAxis(KeyManager.UpDown) >= 0.4f)
                {
                    if (!UpBut)
                    {
                        Up();
                    }
                    UpBut = true;
                }
                else
                {
                    UpBut = false;
                }
                if (Input.GetAxis(KeyManager.UpDown) <= -0.4f)
                {
                    if (!DownBut)
                    {
                        Down();
                    }
                    DownBut = true;
                }
                else
                {
                    DownBut = false;
                }
                // Movement keys step the cursor on every press, in addition to the axis.
                if (Input.GetKeyDown(KeyManager.ForwMovKey))
                {
                    Up();
                }
                if (Input.GetKeyDown(KeyManager.BackMovKey))
                {
                    Down();
                }
            }
            else
            {
                // && binds tighter than ||, so this is true when the legacy gamepad use button is
                // up, or when new-input mode has controls and PlayerUse is not pressed. In
                // new-input mode without controls neither side holds, so the flag is cleared and
                // Use never fires from here.
                if (!KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One) || KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerUse.IsPressed())
                {
                    if (!UseButtonUpState) { Use(); }
                    UseButtonUpState = true;
                }
                else
                {
                    UseButtonUpState = false;
                }
                // Same precedence: the legacy B button, or the new-input BackButton action, counts
                // as back being held.
                if (!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.B, PlayerIndex.One) || KeyManager.New_Input_Mode && controlsNew != null && controlsNew.Menu_System.BackButton.IsPressed())
                {
                    if (!BackButtonState) { BackFunc(); }
                    BackButtonState = true;
                }
                else
                {
                    BackButtonState = false;
                }
                // The keyboard Enter and Jump keys still work while the gamepad path is active.
                if (Input.GetKeyUp(KeyManager.EnterKey))
                {
                    Use();
                }
                if (Input.GetKeyDown(KeyManager.JumpKey))
                {
                    BackFunc();
                }
                // Stays zero outside new-input mode, so only the legacy DY axis moves the cursor
                // then.
                Vector2 MenuSelect = Vector2.zero;
                if (KeyManager.New_Input_Mode && controlsNew != null)
                {
                    MenuSelect = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
                }
                if (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.DY, PlayerIndex.One) >= 0.4f || KeyManager.New_Input_Mode && MenuSelect.y >= 0.4f)
                {
                    if (!UpBut)
                    {
                        Up();
                    }
                    UpBut = true;
                }
                else
                {
                    UpBut = false;
                }
                if (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.DY, PlayerIndex.One) <= -0.4f || KeyManager.New_Input_Mode && MenuSelect.y <= -0.4f)
                {
                    if (!DownBut)
                    {
                        Down();
                    }
                    DownBut = true;
                }
                else
                {
                    DownBut = false;
                }
                if (Input.GetKeyDown(KeyManager.ForwMovKey))
                {
                    Up();
                }
                if (Input.GetKeyDown(KeyManager.BackMovKey))
                {
                    Down();
                }
            }
            // The camera is rendered by hand on a timer rather than every frame. Example: the
            // first render happens 1 s after the screen opens, then at 0.2 s steps.
            if (Cameras_Screen.activeSelf && Cameras_Component)
            {
                CameraTimer -= Time.deltaTime;
                if (CameraTimer <= 0)
                {
                    Cameras_Component.Render();
                    CameraTimer = 0.2f;
                }
            }
        }
    }
    /// <summary>
    /// Blocked while the camera screen is shown or a game is open. On the main menu it wraps
    /// downward: with five entries, 0 goes to -1 and becomes 4, and if entry 4 is hidden it drops
    /// to 3.
    /// </summary>
    public void Up()
    {
        if (!Cameras_Screen.activeSelf && Games_ID != 0 && Games_ID != 1)
        {
            if (MenuAll_ID == 0)
            {
                Menu1_ID -= 1;
                if (Menu1_ID <= -1)
                {
                    Menu1_ID = Menu1_List.Length - 1;
                }
                if (Menu1_ID == 4 && !Menu1_List[4].gameObject.activeSelf)
                {
                    Menu1_ID = 3;
                }
            }
            // The audio and camera lists wrap on Messages_List.Length too, while GlowTransform
            // indexes Audio_List and Cameras_List with the same cursor. Those arrays need at least
            // that many entries.
            if (MenuAll_ID == 1 || MenuAll_ID == 3 || MenuAll_ID == 5)
            {
                Messages_List_ID -= 1;
                if (Messages_List_ID <= -1)
                {
                    Messages_List_ID = Messages_List.Length - 1;
                }
            }
            // The games list wraps to Length - 2, leaving out the last Messages_List slot. With
            // three slots, the cursor cycles 1, 0, then back to 1.
            if (MenuAll_ID == 4 && Games_ID == -1)
            {
                Messages_List_ID -= 1;
                if (Messages_List_ID <= -1)
                {
                    Messages_List_ID = Messages_List.Length - 2;
                }
            }
            // Pitch is reset because BackFunc plays the same source at 0.8.
            EWM_click.pitch = 1;
            EWM_click.clip = EWM_click_Sound;
            if (Games_ID == -1)
            {
                EWM_click.Play();
            }
            GlowTransform();
        }
    }
    /// <summary>
    /// Unlike Up, this is not gated on Games_ID. With a game open, the games branch is skipped and
    /// the click stays silent, but GlowTransform still runs.
    /// </summary>
    public void Down()
    {
        if (!Cameras_Screen.activeSelf)
        {
            if (MenuAll_ID == 0)
            {
                Menu1_ID += 1;
                // The hidden-entry check runs before the length wrap. With five entries and entry
                // 4 hidden, 3 goes to 4 and then to 0. With it visible, 4 goes to 5 and then to 0.
                if (Menu1_ID == 4 && !Menu1_List[4].gameObject.activeSelf)
                {
                    Menu1_ID = 0;
                }
                if (Menu1_ID >= Menu1_List.Length)
                {
                    Menu1_ID = 0;
                }
            }
            if (MenuAll_ID == 1 || MenuAll_ID == 3 || MenuAll_ID == 5)
            {
                Messages_List_ID += 1;
                if (Messages_List_ID >= Messages_List.Length)
                {
                    Messages_List_ID = 0;
                }
            }
            if (MenuAll_ID == 4 && Games_ID == -1)
            {
                Messages_List_ID += 1;
                // Wraps at Length - 1, matching Up, so both directions skip the last slot.
                if (Messages_List_ID >= Messages_List.Length - 1)
                {
                    Messages_List_ID = 0;
                }
            }
            EWM_click.pitch = 1;
            EWM_click.clip = EWM_click_Sound;
            if (Games_ID == -1) { EWM_click.Play(); }
            GlowTransform();
        }
    }
    /// <summary>
    /// Moves only the x of the highlight that matches the current view. The main menu uses local
    /// positions and the lists use world positions. MenuAll_ID 2 has no branch, so nothing moves in
    /// the message text view.
    /// </summary>
    public void GlowTransform()
    {
        if (MenuAll_ID == 0)
        {
            TransformCash = Menu1_Glow.localPosition;
            TransformCash.x = Menu1_List[Menu1_ID].localPosition.x;
            Menu1_Glow.localPosition = TransformCash;
        }
        if (MenuAll_ID == 1)
        {
            TransformCash = Messages_List_Glow.position;
            TransformCash.x = Messages_List[Messages_List_ID].position.x;
            Messages_List_Glow.position = TransformCash;
        }
        if (MenuAll_ID == 3)
        {
            TransformCash = Audio_List_Glow.position;
            TransformCash.x = Audio_List[Messages_List_ID].position.x;
            Audio_List_Glow.position = TransformCash;
        }
        if (MenuAll_ID == 5)
        {
            TransformCash = Cameras_List_Glow.position;
            TransformCash.x = Cameras_List[Messages_List_ID].position.x;
            Cameras_List_Glow.position = TransformCash;
        }
        if (MenuAll_ID == 4)
        {
            TransformCash = Games_List_Glow.position;
            TransformCash.x = Games_List[Messages_List_ID].position.x;
            Games_List_Glow.position = TransformCash;
        }
    }
    /// <summary>
    /// Ignored while the main menu or pause is up. Each view reacts to its own cursor, and the
    /// enter click plays afterwards unless a game is open.
    /// </summary>
    public void Use()
    {
        if (Check_MenuPause())
        {
            if (MenuAll_ID == 0)
            {
                if (Menu1_ID == 1)//message
                {
                    StartCoroutine(Messages_List_On());
                }
                if (Menu1_ID == 2)//audio
                {
                    StartCoroutine(Audio_On());
                }
                if (Menu1_ID == 3)//games
                {
                    StartCoroutine(Games_On());
                }
                if (Menu1_ID == 4)//camera
                {
                    StartCoroutine(Cameras_On());
                }
            }
            if (MenuAll_ID == 1)
            {
                StartCoroutine(Message_Open());
            }
            if (MenuAll_ID == 3)//audio
            {
                // The clip is assigned before the toggle is decided. Choosing the same entry again
                // flips play and stop, and choosing a new entry always starts it.
                EWM_Music.clip = EWM_Music_Sound[Messages_List_ID];
                if (AudioID_Cash == Messages_List_ID)
                {
                    PlayState = !PlayState;
                }
                else
                {
                    PlayState = true;
                }
                if (PlayState)
                {
                    EWM_Music.Play();
                    PlayButton.sprite = SpritePlay[0];
                }
                if (!PlayState)
                {
                    EWM_Music.Stop();
                    PlayButton.sprite = SpritePlay[1];
                }
                // The label joins the list entry's own TextMesh text with SongName at the same
                // index. Each audio entry needs a TextMesh and a matching SongName slot.
                AudioPlay_Text.text = Audio_List[Messages_List_ID].GetComponent<TextMesh>().text + " - " + SongName[Messages_List_ID];
                AudioID_Cash = Messages_List_ID; //запоминает песню
            }
            // Games start only from main entry 3 with no game open, so a second Use during a game
            // does not restart it.
            if (MenuAll_ID == 4 && Menu1_ID == 3 && Games_ID == -1)//Games
            {
                if (Messages_List_ID == 0)//КрестикНолик
                {
                    StartCoroutine(Game_1_On());
                }
                if (Messages_List_ID == 1)//Пепелац
                {
                    StartCoroutine(Game_2_On());
                }
            }
            if (MenuAll_ID == 5 && Menu1_ID == 4)//Cameras
            {
                // Equivalent to a cursor of 0, 1 or 2 with the camera list showing. Use on an open
                // camera screen therefore does nothing here.
                if ((Messages_List_ID == 0 && Cameras_Block.activeSelf) || (Messages_List_ID == 1 && Cameras_Block.activeSelf) || (Messages_List_ID == 2 && Cameras_Block.activeSelf))
                {
                    // Shown 1-based: cursor 0 displays "1".
                    CameraNumber.text = "" + (Messages_List_ID + 1);
                    StartCoroutine(ScreenCamera_On());
                }
            }
            EWM_click.pitch = 1;
            EWM_click.clip = EWM_Enter_Sound;
            if (Games_ID == -1) { EWM_click.Play(); }
        }
    }
    /// <summary>
    /// Each open or close coroutine waits 0.1 s before switching. Input in that window still sees
    /// the old MenuAll_ID, so a quick second press acts on the previous view.
    /// </summary>
    IEnumerator Messages_List_On()
    {
        yield return new WaitForSeconds(0.1f);
        BackText.gameObject.SetActive(true);
        Menu2_Block.SetActive(true);
        Menu_Block.SetActive(false);
        Messages_Block.SetActive(true);
        Messages_Block_List.SetActive(true);
        Messages_Block_Text.SetActive(false);
        MenuAll_ID = 1;
        Messages_List_ID = 0;
        GlowTransform();
    }
    IEnumerator Messages_List_Off()
    {
        yield return new WaitForSeconds(0.1f);
        BackText.gameObject.SetActive(false);
        Menu2_Block.SetActive(false);
        Menu_Block.SetActive(true);
        Messages_Block.SetActive(false);
        Messages_Block_List.SetActive(true);
        Messages_Block_Text.SetActive(false);
        MenuAll_ID = 0;
    }
    IEnumerator Audio_On()
    {
        yield return new WaitForSeconds(0.1f);
        BackText.gameObject.SetActive(true);
        Menu2_Block.SetActive(true);
        Menu_Block.SetActive(false);
        Audio_Block.SetActive(true);
        MenuAll_ID = 3;
        Messages_List_ID = 0;
        GlowTransform();
    }
    IEnumerator Games_On()
    {
        yield return new WaitForSeconds(0.1f);
        BackText.gameObject.SetActive(true);
        Menu2_Block.SetActive(true);
        Menu_Block.SetActive(false);
        Games_Block.SetActive(true);
        MenuAll_ID = 4;
        Messages_List_ID = 0;
        GlowTransform();
    }
    IEnumerator Cameras_On()
    {
        yield return new WaitForSeconds(0.1f);
        BackText.gameObject.SetActive(true);
        Debug.Log("Cameras_On");
        Menu2_Block.SetActive(true);
        Menu_Block.SetActive(false);
        Cameras_Block.SetActive(true);
        MenuAll_ID = 5;
        Messages_List_ID = 0;
        GlowTransform();
    }
    /// <summary>
    /// Places the screen camera at the local pose of Take_Item.ActionGO at the chosen index. The
    /// screen stays tinted black for about 0.6 s (0.1 s plus 0.5 s) before turning white.
    /// </summary>
    IEnumerator ScreenCamera_On()
    {
        Cameras_Component.gameObject.transform.localPosition = Take_Item.ActionGO[Messages_List_ID].transform.localPosition;
        Cameras_Component.gameObject.transform.localEulerAngles = Take_Item.ActionGO[Messages_List_ID].transform.localEulerAngles;
        Dorveno_EWM_ID = Take_Item.Dorveno_EWM_ID;
        ScreenMat.SetColor("_TintColor", Color.black);
        Cameras_Block.SetActive(false);
        Cameras_Screen.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        EWM_click.pitch = 1f;
        EWM_click.clip = EWM_CamOn_Sound;
        EWM_click.Play();        
        yield return new WaitForSeconds(0.5f);
        ScreenMat.SetColor("_TintColor", Color.white);
        ++EWM_CameraScore;
        if(EWM_CameraScore >= 6)
        {
            Player_Controller.CutSceneController.Ach_Activation(44,0f);
        }
        // Story triggers run once: each one clears both this copy and TakeItem's Dorveno_EWM_ID so
        // it does not repeat.
        if (Dorveno_EWM_ID == 3)
        {
            // Event 3 fires at once, but only on camera index 2.
            if (Messages_List_ID == 2)
            {
                Player_Controller.CutSceneController.DronPainter();
                Dorveno_EWM_ID = 0;
                Take_Item.Dorveno_EWM_ID = 0;
            }
        }
        if (Dorveno_EWM_ID == 1)//Паук на камере
        {
            // Event 1 waits 3 s on camera index 0. If the screen was closed meanwhile, nothing
            // runs and the ID stays set, so a later view of that camera can fire it.
            if (Messages_List_ID == 0)
            {
                yield return new WaitForSeconds(3f);
                if (Cameras_Screen.activeSelf)
                {
                    Player_Controller.CutSceneController.NightSpider_Run_1();
                    Dorveno_EWM_ID = 0;
                    Take_Item.Dorveno_EWM_ID = 0;
                }
            }
        }
        if (Dorveno_EWM_ID == 2)//Связной говорит что пресловутый Клотар на камере
        {
            if (Messages_List_ID == 0)
            {
                // Event 2 is cleared at once, and its sound plays 2 s later through ItsBadTalk,
                // even if the view has been closed by then.
                StartCoroutine(ItsBadTalk());
                Dorveno_EWM_ID = 0;
                Take_Item.Dorveno_EWM_ID = 0;
            }
        }
    }
    IEnumerator ItsBadTalk()
    {
        yield return new WaitForSeconds(2f);
        Player_Controller.CutSceneController.Partner_Sound_Play(19);
    }
    /// <summary>
    /// Hides the camera screen at once and shows the list again 0.1 s later.
    /// </summary>
    IEnumerator ScreenCamera_Off()
    {
        Cameras_Screen.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Cameras_Block.SetActive(true);
    }
    /// <summary>
    /// Games_ID is set before the delay, so Up is blocked straight away. Scores and the draw label
    /// are copied in only when the game object is not already active. SoundTransform and Score_Set
    /// run every time.
    /// </summary>
    IEnumerator Game_1_On()
    {
        Games_ID = 0;
        yield return new WaitForSeconds(0.1f);
        if (!KrestikNolik_GO.activeSelf)
        {
            KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().ScorePlayer = Take_Item.KrestNul_Score_Player;
            KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().ScoreComputer = Take_Item.KrestNul_Score_Computer;
            KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().Nichya.GetComponent<TextMesh>().text = Menu_Script.SubtitlesInterface.Subtitles_EWM[76];
            Menu2_Block.SetActive(false);
            Menu_Block.SetActive(false);
            Games_Block.SetActive(false);
            ActText.gameObject.SetActive(true);
            SelectText.gameObject.SetActive(true);
            KrestikNolik_GO.SetActive(true);
        }
        KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().SoundTransform(Take_Item.gameObject.transform.position);
        KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().Score_Set();
    }
    /// <summary>
    /// Hides the game first, then restores the games list after 0.1 s. Scores are not written back
    /// to Take_Item here.
    /// </summary>
    IEnumerator Game_1_Off()
    {
        KrestikNolik_GO.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Games_ID = -1;
        Menu2_Block.SetActive(true);
        Menu_Block.SetActive(false);
        Games_Block.SetActive(true);
        ActText.gameObject.SetActive(false);
        SelectText.gameObject.SetActive(false);
    }
    /// <summary>
    /// Unlike game 0, this hides the select hint and copies no state into the game object.
    /// </summary>
    IEnumerator Game_2_On()
    {
        Games_ID = 1;
        yield return new WaitForSeconds(0.1f);
        Game_Pepelac_GO.SetActive(true);        
        Menu2_Block.SetActive(false);
        Menu_Block.SetActive(false);
        Games_Block.SetActive(false);
        ActText.gameObject.SetActive(true);
        SelectText.gameObject.SetActive(false);
    }
    IEnumerator Game_2_Off()
    {
        Game_Pepelac_GO.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Games_ID = -1;
        Menu2_Block.SetActive(true);
        Menu_Block.SetActive(false);
        Games_Block.SetActive(true);
        ActText.gameObject.SetActive(false);
        SelectText.gameObject.SetActive(false);
    }
    /// <summary>
    /// Copies the chosen message into TextMessage one character at a time, turning each '*' into CR
    /// LF. Example: "ab*c" becomes "ab", a line break, then "c". The cursor must be a valid index
    /// into Messages_String.
    /// </summary>
    IEnumerator Message_Open()
    {
        yield return new WaitForSeconds(0.1f);
        Messages_Block.SetActive(true);
        Messages_Block_List.SetActive(false);
        Messages_Block_Text.SetActive(true);
        MenuAll_ID = 2;
        // Appending to a null string in C# treats it as empty, so the loop below can build the
        // text from nothing.
        TextMessage.text = null;
        Simbol = "";
        TextMessage_Cash = Messages_String[Messages_List_ID];
        for (int i = 0; i < TextMessage_Cash.Length; i++)
        {
            Simbol = TextMessage_Cash[i] + "";
            if (Simbol == "*")
            {
                TextMessage.text += "\r\n";
            }
            else
            {
                TextMessage.text += TextMessage_Cash[i];
            }
        }
        GlowTransform();
    }
    /// <summary>
    /// Returns to the list with the cursor where it was. The list highlight is not moved here.
    /// </summary>
    IEnumerator Message_Close()
    {
        yield return new WaitForSeconds(0.1f);
        Messages_Block.SetActive(true);
        Messages_Block_List.SetActive(true);
        Messages_Block_Text.SetActive(false);
        MenuAll_ID = 1;
    }
    IEnumerator Audio_Off()
    {
        yield return new WaitForSeconds(0.1f);
        BackText.gameObject.SetActive(false);
        Menu2_Block.SetActive(false);
        Menu_Block.SetActive(true);
        Audio_Block.SetActive(false);
        MenuAll_ID = 0;
    }
    /// <summary>
    /// The action hints are hidden before the delay, and the rest switches back to the main menu
    /// after it.
    /// </summary>
    IEnumerator Games_Off()
    {
        ActText.gameObject.SetActive(false);
        SelectText.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        BackText.gameObject.SetActive(false);
        Menu2_Block.SetActive(false);
        Menu_Block.SetActive(true);
        Games_Block.SetActive(false);
        MenuAll_ID = 0;
    }
    IEnumerator Cameras_Off()
    {
        yield return new WaitForSeconds(0.1f);
        BackText.gameObject.SetActive(false);
        Menu2_Block.SetActive(false);
        Menu_Block.SetActive(true);
        Cameras_Block.SetActive(false);
        MenuAll_ID = 0;
    }
    /// <summary>
    /// Picks a close coroutine for the current view. On the main menu (0) only the click plays. The
    /// click is always played, at pitch 0.8, with no Games_ID check.
    /// </summary>
    public void BackFunc()
    {
        if (Check_MenuPause())
        {
            if (MenuAll_ID == 1)
            {
                StartCoroutine(Messages_List_Off());
            }
            if (MenuAll_ID == 2)
            {
                StartCoroutine(Message_Close());
            }
            if (MenuAll_ID == 3)
            {
                StartCoroutine(Audio_Off());
            }
            if (MenuAll_ID == 4)
            {
                // Games_ID decides whether back closes the whole games list or only the open game.
                if (Games_ID == -1)
                {
                    StartCoroutine(Games_Off());
                }
                if (Games_ID == 0)
                {
                    StartCoroutine(Game_1_Off());
                }
                if (Games_ID == 1)
                {
                    StartCoroutine(Game_2_Off());
                }
            }
            if (MenuAll_ID == 5)
            {
                // With the camera list showing, back returns to the main menu. Otherwise a camera
                // screen is open and back returns to the list.
                if (Cameras_Block.activeSelf)
                {
                    StartCoroutine(Cameras_Off());
                }
                else
                {
                    StartCoroutine(ScreenCamera_Off());
                }
            }
            EWM_click.pitch = 0.8f;
            EWM_click.clip = EWM_Enter_Sound;
            EWM_click.Play();
        }
    }
    /// <summary>
    /// Several blocks are toggled more than once. The last call for each wins, leaving the main
    /// menu visible and every other block, game and camera screen hidden. Menu1_ID goes to 0, while
    /// Messages_List_ID keeps its value.
    /// </summary>
    public void EWM_Reset()
    {
        Games_ID = -1;
        KrestikNolik_GO.SetActive(false);
        Menu2_Block.SetActive(true);
        Menu_Block.SetActive(false);
        Games_Block.SetActive(true);
        Game_Pepelac_GO.SetActive(false);
        Menu2_Block.SetActive(true);
        Menu_Block.SetActive(false);
        Games_Block.SetActive(true);
        Menu_Block.SetActive(true);
        Menu2_Block.SetActive(false);
        Messages_Block.SetActive(false);
        Messages_Block_List.SetActive(true);
        Messages_Block_Text.SetActive(false);
        Audio_Block.SetActive(false);
        Games_Block.SetActive(false);
        Cameras_Block.SetActive(false);
        Cameras_Screen.SetActive(false);
        MenuAll_ID = 0;
        Menu1_ID = 0;
        GlowTransform();
        ActText.gameObject.SetActive(false);
        SelectText.gameObject.SetActive(false);
    }
    /// <summary>
    /// Builds Words from subtitle entries 25 to 29 with '#' between them, with no trailing '#'.
    /// Example: entries "A", "B", "C", "D" and "E" give "A#B#C#D#E".
    /// </summary>
    public void SetText()
    {
        Words = "";
        for (int i = 25; i < 30; i++)
        {
            Words += Menu_Script.SubtitlesInterface.Subtitles_EWM[i];
            if (i != 29)
            {
                Words += "#";
            }
        }
        // Dorveno_EWM_ID2 picks between two sets of message texts. Values other than 0 or 1 leave
        // the existing strings as they are.
        if (Dorveno_EWM_ID2 == 0)
        {
            Messages_String[0] = Menu_Script.SubtitlesInterface.Subtitles_EWM[34];
            Messages_String[1] = Menu_Script.SubtitlesInterface.Subtitles_EWM[35];
            Messages_String[2] = Menu_Script.SubtitlesInterface.Subtitles_EWM[36];
        }
        if (Dorveno_EWM_ID2 == 1)
        {
            Messages_String[0] = Menu_Script.SubtitlesInterface.Subtitles_EWM[70];
            Messages_String[1] = Menu_Script.SubtitlesInterface.Subtitles_EWM[71];
            Messages_String[2] = Menu_Script.SubtitlesInterface.Subtitles_EWM[72];
        }

        // Labels follow Menu_Script.GamepadID: 0 shows key names and any other value shows button
        // sprites from Buttons_Controller.
        BackText.text = Menu_Script.SubtitlesInterface.Subtitles_EWM[8];        

        ActMain_Text.text = Menu_Script.SubtitlesInterface.InGame_Inteface[3];
        if (Menu_Script.GamepadID == 0)
        {
            BackButtonImage.gameObject.SetActive(false);
            BackKey.gameObject.SetActive(true);
            ActMain_ButtonImage.gameObject.SetActive(false);
            ActMain_Key.gameObject.SetActive(true);
            BackKey.text = KeyManager.GetKeyName(KeyManager.JumpKey.ToString(), 0);
            ActMain_Key.text = KeyManager.GetKeyName(KeyManager.EnterKey.ToString(), 0);
        }
        if (Menu_Script.GamepadID != 0)
        {
            BackButtonImage.gameObject.SetActive(true);
            BackKey.gameObject.SetActive(false);
            ActMain_ButtonImage.gameObject.SetActive(true);
            ActMain_Key.gameObject.SetActive(false);
            BackButtonImage.sprite = Player_Controller.Buttons_Controller.ButtonImageFin[8];
            ActMain_ButtonImage.sprite = Player_Controller.Buttons_Controller.ButtonImageFin[0];
        }

        ActText.text = Menu_Script.SubtitlesInterface.InGame_Inteface[3];
        SelectText.text = Menu_Script.SubtitlesInterface.InGame_Inteface[5];
        if (Menu_Script.GamepadID == 0)
        {
            ActButtonImage.gameObject.SetActive(false);
            ActKey.gameObject.SetActive(true);
            ActKey.text = KeyManager.GetKeyName(KeyManager.EnterKey.ToString(), 0);
            SelectButtonImage.gameObject.SetActive(false);
            SelectkKey.gameObject.SetActive(true);
            // The select hint is four movement key names joined directly, in forward, left, back,
            // right order.
            SelectkKey.text = 
                KeyManager.GetKeyName(KeyManager.ForwMovKey.ToString(), 2) + 
                KeyManager.GetKeyName(KeyManager.LeftMovKey.ToString(), 2) +
                KeyManager.GetKeyName(KeyManager.BackMovKey.ToString(), 2) +
                KeyManager.GetKeyName(KeyManager.RightMovKey.ToString(), 2);
        }
        if (Menu_Script.GamepadID != 0)
        {
            ActButtonImage.gameObject.SetActive(true);
            ActKey.gameObject.SetActive(false);
            ActButtonImage.sprite = Player_Controller.Buttons_Controller.ButtonImageFin[0];
            SelectButtonImage.gameObject.SetActive(true);
            SelectkKey.gameObject.SetActive(false);
            SelectButtonImage.sprite = Player_Controller.Buttons_Controller.ButtonImageFin[12];
        }

        // Label splitting is deferred 0.2 s to SetText_Corut.
        StartCoroutine(SetText_Corut());
    }
    /// <summary>
    /// Returns false when Menu_Script is missing, which disables Use and BackFunc.
    /// </summary>
    public bool Check_MenuPause()
    {
        return Menu_Script && !Menu_Script.Menu_On && !Menu_Script.PauseAct;
    }
    /// <summary>
    /// Clears WordsList, then walks Words, with each '#' advancing to the next label. With four
    /// separators it fills WordsList[0] to [4]. A '#' inside a subtitle shifts later text into the
    /// next label.
    /// </summary>
    IEnumerator SetText_Corut()
    {
        yield return new WaitForSeconds(0.2f);
        WordsList_ID = 0;
        for (int i = 0; i < WordsList.Length; i++)
        {
            WordsList[i].text = "";
        }

        for (int i = 0; i < Words.Length; i++)
        {
            Simbol2 = Words[i] + "";
            if (Simbol2 == "#")
            {
                WordsList_ID += 1;
            }
            else
            {
                WordsList[WordsList_ID].text += Words[i];
            }

        }
        // The first five split labels are mirrored into the second set.
        WordsList2[0].text = WordsList[0].text;
        WordsList2[1].text = WordsList[1].text;
        WordsList2[2].text = WordsList[2].text;
        WordsList2[3].text = WordsList[3].text;
        WordsList2[4].text = WordsList[4].text;

        WordsCash = Menu_Script.SubtitlesInterface.Subtitles_EWM[30] ;
        // Drops the last character of the subtitle and appends a number. Example: "Abc:" gives
        // "Abc 1", "Abc 2" and "Abc 3". An empty subtitle makes Substring throw, because the
        // length would be -1.
        WordsList2[5].text = WordsCash.Substring(0, WordsCash.Length - 1) + " 1";
        WordsList2[6].text = WordsCash.Substring(0, WordsCash.Length - 1) + " 2";
        WordsList2[7].text = WordsCash.Substring(0, WordsCash.Length - 1) + " 3";
        WordsCash = Menu_Script.SubtitlesInterface.Subtitles_EWM[31];
        WordsList2[8].text = WordsCash.Substring(0, WordsCash.Length - 1) + " 1";
        WordsList2[9].text = WordsCash.Substring(0, WordsCash.Length - 1) + " 2";
        WordsList2[10].text = WordsCash.Substring(0, WordsCash.Length - 1) + " 3";

        // Fixed labels from UI_Comment 17 to 19, independent of Dorveno_EWM_ID2.
        WordsList2[11].text = Menu_Script.SubtitlesInterface.UI_Comment[17];
        WordsList2[12].text = Menu_Script.SubtitlesInterface.UI_Comment[18];
        WordsList2[13].text = Menu_Script.SubtitlesInterface.UI_Comment[19];

        // Same 0/1 switch as SetText. For set 0, label 16 reuses entry 32.
        if (Dorveno_EWM_ID2 == 0)
        {
            WordsList2[14].text = Menu_Script.SubtitlesInterface.Subtitles_EWM[32];
            WordsList2[15].text = Menu_Script.SubtitlesInterface.Subtitles_EWM[33];
            WordsList2[16].text = Menu_Script.SubtitlesInterface.Subtitles_EWM[32];
        }
        if (Dorveno_EWM_ID2 == 1)
        {
            WordsList2[14].text = Menu_Script.SubtitlesInterface.Subtitles_EWM[73];
            WordsList2[15].text = Menu_Script.SubtitlesInterface.Subtitles_EWM[74];
            WordsList2[16].text = Menu_Script.SubtitlesInterface.Subtitles_EWM[75];
        }
        _ = Player_Controller.KeyManager.GamepadID;
    }
    /// <summary>
    /// Reparents the game to its pose and resets its local position, rotation and scale to
    /// identity, so it takes the pose's placement.
    /// </summary>
    public void KrestikNolik_Set()
    {
        KrestikNolik_GO.transform.parent = KrestikNolik_Pose;
        KrestikNolik_GO.transform.localPosition = new Vector3(0,0,0);
        KrestikNolik_GO.transform.localEulerAngles = new Vector3(0,0,0);
        KrestikNolik_GO.transform.localScale = new Vector3(1,1,1);
    }
    /// <summary>
    /// Same reparenting and reset as KrestikNolik_Set, using Game_Pepelac_Pose.
    /// </summary>
    public void Pepelac_Set()
    {
        Game_Pepelac_GO.transform.parent = Game_Pepelac_Pose;
        Game_Pepelac_GO.transform.localPosition = new Vector3(0, 0, 0);
        Game_Pepelac_GO.transform.localEulerAngles = new Vector3(0, 0, 0);
        Game_Pepelac_GO.transform.localScale = new Vector3(1, 1, 1);
    }
}
