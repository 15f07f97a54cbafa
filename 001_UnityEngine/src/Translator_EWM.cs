/*
 * Runs a menu built from scene objects, whose current screen is held in Menu_ID. Update reads
 * keyboard, legacy gamepad or new-input controls and turns them into single calls to Up, Down,
 * Left, Right, Use and BackFunc. Use steps forward from the main list to the call list, a
 * four-digit code screen, a call-detail list, an error page and a decode screen, changing which
 * Menu_Block objects are active. BackFunc reverses each step through short coroutines. A correct
 * code unlocks the call-detail list, and decoding spawns a puzzle prefab once, after which
 * AlianPuzzle_Done opens the message page. CanControl is cleared during these transitions, and
 * StartControl blocks all input for 0.3 s after each enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Translator_EWM : MonoBehaviour
{
    public bool Control;
    public bool CanControl;
    public bool StartControl;
    public bool UseButtonStateUp;
    public bool UseButtonState;
    public bool BackButtonState;
    public bool PressE;
    /// <summary>
    /// Scratch vector reused by the glow methods, so each move changes only one axis of the glow's
    /// position.
    /// </summary>
    Vector3 TransformCash;

    public Key_Manager KeyManager;
    public PlayerController Player_Controller;


    public int Menu_ID; //0 - Main, 1 - CallList, 2 - KeyList   
    /// <summary>
    /// Indexes Menu1_List, Menu2_List or Menu3_List depending on Menu_ID, and keeps its value after
    /// the list is left: SetLocalization and the message pages read it, and for example 3 picks the
    /// message pair 21/22.
    /// </summary>
    public int Glow_ID; //Current Selected List
    public Transform Glow1; //Glow_Quad Transform
    public Transform[] Menu1_List; //CallList
    public Transform[] Menu2_List; //KeyList
    public Transform[] Menu3_List; //CallDetail

    /// <summary>
    /// Latch flags. An axis pushed past ±0.4 calls the action once and stays latched until the
    /// stick returns inside the threshold, so holding the stick does not repeat the move.
    /// </summary>
    public bool UpBut;
    public bool DownBut;

    public GameObject[] Menu_Block;
    //0 - Main, 1 - CallList, 2 - Key List
    //4 - Call Detail List, 5 - Error List, 6 - Call Detail
    
    [Header(" Error   _____________________________________________________________")]
    public string ErrorString;
    public TextMesh errorText;
    [Header(" Code   _____________________________________________________________")]
    public GameObject CodeBlock;
    public int Code_ID;
    public Transform GlowCode;
    public Transform[] CodeID_List;
    public bool LeftBut;
    public bool RightBut;
    /// <summary>
    /// Holds digits 0 to 9 that Up and Down edit in place. Right and Left wrap Code_ID over 0..3,
    /// so four entries are expected, and EnterCode compares this array with CodeRef index by index.
    /// </summary>
    public int[] Code;
    public TextMesh CodeText;
    public GameObject ButtonEnter;
    public int[] CodeRef;
    /// <summary>
    /// Set once the entered code matches CodeRef. After that, choosing the first call-list entry
    /// opens the call-detail list instead of the code screen.
    /// </summary>
    public bool Done;
    [Header(" Decode   _____________________________________________________________")]
    public GameObject DecodeBlock;
    public GameObject ButtonEnter2;
    public int NumberOf_Game;
    [Header(" ___________________________________________________________")]
    public GameObject PuzzlePrefab;
    public GameObject Puzzle;
    public Transform PuzzleCenter;
    /// <summary>
    /// Set when the puzzle finishes. From then on, Use in menu 4 shows the message page directly
    /// instead of the decode screen.
    /// </summary>
    public bool DecodeDone;
    /// <summary>
    /// Guards Partner_YouGotIt so that its save and task changes run at most once.
    /// </summary>
    public bool LookDadMessage;
    [Header(" ___________________________________________________________")]
    public string[] Text_Localization;
    public TextMesh[] Text_TextMesh;
    public TextMesh[] Text_TextMesh_Messages;
    //Message_1 - Номер текстмеша в массиве
    //Message_2 - Номер текстмеша в массиве
    [Header(" ___________________________________________________________")]
    public float Timer = -0.1f;
    /// <summary>
    /// Cleared when the countdown ends or the code is solved, which stops the 51 s countdown from
    /// ever starting again.
    /// </summary>
    public bool Subtitles = true;
    public Color[] Col;
    /// <summary>
    /// Makes the light recolouring on the first visit to the call list happen only once.
    /// </summary>
    public bool ChangeColor;
    public GameObject[] BackButton;
    [Header(" Sound ___________________________________________________________")]
    public AudioSource[] Sound;
    public AudioClip[] SoundClip;
    //[3] - MenuSelect, [4] - Control OnOff, [5] - Control LockUnLock, [6] - Control Number OnOff
    public AudioSource SoundCodeError; //[7] - Wrong Action
    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew = null;

    void Start()
    {
        // Without an InputManager, controlsNew stays null. Every new-input read below tests for
        // that first, so vInput stays zero and the use and back checks count as not pressed.
        if (InputManager.Instance != null) controlsNew = InputManager.Instance.controlsNew;
        EWM_On();
    }
    void Update()
    {

        // Countdown example: Timer set to 51 drops into the 49–50 window about a second later,
        // fires text 11 and jumps to 48, so that window cannot fire twice. The same happens at 30
        // → 28. At or below 0, text 13 fires, Timer returns to the idle -0.1 and Subtitles is
        // cleared.
        if (Timer >= 0)
        { 
            Timer -= Time.deltaTime;
            if (Timer >= 49.0f && Timer <= 50.0f)
            {
                Player_Controller.CutSceneController.Partner_Timer_Text(11, 0);
                Timer = 48.0f;
            }
            if (Timer >= 29.0f && Timer <= 30.0f)
            {
                Player_Controller.CutSceneController.Partner_Timer_Text(12, 0);
                Timer = 28.0f;
            }
            if (Timer <= 0.0f)
            {
                Player_Controller.CutSceneController.Partner_Timer_Text(13, 0);
                Timer = -0.1f;
                Subtitles = false;
            }
        }

        // StartControl only turns true 0.3 s after OnEnable, so input in that window is ignored.
        // CanControl is tested inside the actions themselves.
        if (Control && StartControl)
        {
            // Keyboard movement fires on key-down, separately from the axis latches below.
            if (Input.GetKeyDown(KeyManager.ForwMovKey)) { Up(); }
            if (Input.GetKeyDown(KeyManager.BackMovKey)) { Down(); }
            if (Input.GetKeyDown(KeyManager.LeftMovKey)) { Left(); }
            if (Input.GetKeyDown(KeyManager.RightMovKey)) { Right(); }

            // Legacy path: axes are edge-detected through the latch flags, Use fires when Enter is
            // released, and Back fires when it is pressed.
            if (!KeyManager.NewGamepadInput)
            {
                if (Input.GetAxis(KeyManager.UpDown) >= 0.4f) 
                {
                    if (!UpBut) { Up(); }
                    UpBut = true;
                }
                else { UpBut = false; }

                if (Input.GetAxis(KeyManager.UpDown) <= -0.4f) 
                {
                    if (!DownBut) { Down(); }
                    DownBut = true;
                } 
                else { DownBut = false;  }

                if (Input.GetAxis(KeyManager.LeftRight) >= 0.4f) 
                {
                    if (!RightBut) { Right(); }
                    RightBut = true;
                }
                else { RightBut = false;  }

                if (Input.GetAxis(KeyManager.LeftRight) <= -0.4f) 
                {
                    if (!LeftBut) 
                    { 
                        Left();
                    }
                    LeftBut = true;
                }
                else { LeftBut = false;  }

                if(Input.GetButtonUp(KeyManager.Enter) || Input.GetKeyUp(KeyManager.EnterKey)) { Use(); }
                if (Input.GetKeyDown(KeyManager.JumpKey) || Input.GetButtonDown(KeyManager.Back)) { BackFunc(); }
            }
            else
            {
                // Outside new-input mode, or without controls, vInput stays zero, so its threshold
                // tests never pass.
                Vector2 vInput = Vector2.zero;
                if (KeyManager.New_Input_Mode && controlsNew != null)
                    vInput = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();

                if((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY) >= 0.4f) ||
                    (KeyManager.New_Input_Mode && vInput.y >= 0.4f))
                {
                    if (!UpBut) { Up(); }
                    UpBut = true;
                }
                else { UpBut = false; }

                if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY) <= -0.4f) ||
                    (KeyManager.New_Input_Mode && vInput.y <= -0.4f))
                {
                    if (!DownBut) { Down(); }
                    DownBut = true; 
                }
                else { DownBut = false; }

                if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX) >= 0.4f) ||
                    (KeyManager.New_Input_Mode && vInput.x >= 0.4f))
                {
                    if (!RightBut) { Right(); }
                    RightBut = true;
                }
                else { RightBut = false; }

                if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX) <= -0.4f) ||
                    (KeyManager.New_Input_Mode && vInput.x <= -0.4f))
                {
                    if (!LeftBut) { Left(); }
                    LeftBut = true;
                }
                else { LeftBut = false; }

                // Use is armed by PressE and fires on release. Pressing EnterKey also sets
                // UseButtonStateUp, so the gamepad-release test below, which sees the gamepad
                // button as up, does not fire Use on that same frame; the key's own GetKeyUp fires
                // it instead.
                if (Input.GetKeyDown(KeyManager.EnterKey)) 
                { 
                    UseButtonStateUp = true; 
                    PressE = true;
                }
                // The gamepad or new-input use button arms PressE only on its first pressed frame.
                if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton)) || 
                    (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))
                {
                    if (!UseButtonState) 
                    { 
                        PressE = true;
                    }
                    UseButtonState = true; 
                }
                else { UseButtonState = false; }

                if (Input.GetKeyDown(KeyManager.JumpKey)) { BackFunc(); }

                // Gamepad trace: while the button is held, the else branch keeps UseButtonStateUp
                // false. On the first released frame, Use runs once, PressE clears and
                // UseButtonStateUp is set, so nothing repeats until the next press.
                if (PressE)
                {
                    if (Input.GetKeyUp(KeyManager.EnterKey))
                    { 
                        Use();
                        PressE = false;
                    }
                    if ((!KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(KeyManager.GP_UseButton)) || 
                        (KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerUse.IsPressed()))
                    {
                        if (!UseButtonStateUp) 
                        {
                            Use(); 
                            PressE = false;
                        }
                        UseButtonStateUp = true;
                    }
                    else { UseButtonStateUp = false; }
                }

                // Back is edge-detected, so holding the button calls BackFunc only once.
                if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.B)) || 
                    (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.Menu_System.BackButton.IsPressed()))
                {
                    if (!BackButtonState) { BackFunc(); }
                    BackButtonState = true;
                }
                else { BackButtonState = false; }
            }
        }
    }   
    /// <summary>
    /// In lists this moves the glow up and wraps to the last entry; in code entry it raises the
    /// selected digit. Menus 2, 5, 6 and 7 have no cursor.
    /// </summary>
    public void Up() //Вызывается у EWM
    {
        if (CanControl)
        {
            if (Menu_ID != 2 && Menu_ID != 3 && Menu_ID != 5 && Menu_ID != 6 && Menu_ID != 7)
            {
                Glow_ID -= 1;
                // Wraps to the end of the list that belongs to the current menu.
                if (Glow_ID <= -1)
                {
                    if (Menu_ID == 0) { Glow_ID = Menu1_List.Length - 1; }
                    if (Menu_ID == 1) { Glow_ID = Menu2_List.Length - 1; }
                    if (Menu_ID == 4) { Glow_ID = Menu3_List.Length - 1; }
                }
                GlowTransform();
            }

            // On the code screen, Up raises the selected digit with wrap-around, for example 9 →
            // 0, and then redraws the code text.
            if(Menu_ID == 3)
            {
                Code[Code_ID] += 1;
                if(Code[Code_ID] >= 10) { Code[Code_ID] = 0; }
                ChangeCode();
            }
        }
    }
    /// <summary>
    /// Mirror of Up. It moves the glow down, wrapping from the end of the current menu's list back
    /// to 0, or on the code screen lowers the selected digit, with 0 wrapping to 9.
    /// </summary>
    public void Down() //Вызывается у EWM
    {
        if (CanControl)
        {
            if (Menu_ID != 2 && Menu_ID != 3 && Menu_ID != 5 && Menu_ID != 6 && Menu_ID != 7)
            {
                Glow_ID += 1;
                if (Menu_ID == 0 && Glow_ID >= Menu1_List.Length) { Glow_ID = 0; }
                if (Menu_ID == 1 && Glow_ID >= Menu2_List.Length) { Glow_ID = 0; }
                if (Menu_ID == 4 && Glow_ID >= Menu3_List.Length) { Glow_ID = 0; }
                GlowTransform();
            }
            if (Menu_ID == 3)
            {
                Code[Code_ID] -= 1;
                if (Code[Code_ID] <= -1) 
                { 
                    Code[Code_ID] = 9; 
                }
                ChangeCode();
            }
        }
    }

    /// <summary>
    /// Right and Left act only on the code screen. They step Code_ID across four digit slots with
    /// wrap-around (3 → 0 going right, 0 → 3 going left) and move the digit glow.
    /// </summary>
    public void Right() //Вызывается у EWM
    {
        if (CanControl && Menu_ID == 3) 
        {
            Code_ID += 1;
            if(Code_ID >= 4) { Code_ID = 0; }
            GlowTransform_Code();
        }
    }
    public void Left() //Вызывается у EWM
    {
        if (CanControl && Menu_ID == 3)
        {
            Code_ID -= 1;
            if (Code_ID <= -1) { Code_ID = 3; }
            GlowTransform_Code();
        }
    }

    /// <summary>
    /// Slides the glow along z to the selected entry and keeps its x and y. Every menu except 4
    /// takes z from Menu1_List, so Glow_ID must be a valid index there. Nothing moves and no sound
    /// plays while CanControl is false.
    /// </summary>
    public void GlowTransform()
    {
        if (CanControl)
        {
            TransformCash = Glow1.position;
            if(Menu_ID != 4) { TransformCash.z = Menu1_List[Glow_ID].position.z; }
            if (Menu_ID == 4) { TransformCash.z = Menu3_List[Glow_ID].position.z; }
            Glow1.position = TransformCash;
            Sound[3].Play();
        }
    }
    /// <summary>
    /// Moves the digit glow along local x to slot Code_ID. Unlike GlowTransform, it does not check
    /// CanControl.
    /// </summary>
    public void GlowTransform_Code()
    {
        TransformCash = GlowCode.localPosition;
        TransformCash.x = CodeID_List[Code_ID].localPosition.x;
        GlowCode.localPosition = TransformCash;
        Sound[3].Play();
    }

    /// <summary>
    /// True only when a player controller is set and its menu is neither open nor paused. Use and
    /// BackFunc do nothing otherwise. The controller test uses Unity's object-to-bool check, so a
    /// destroyed controller also fails it.
    /// </summary>
    public bool Check_MenuPause()
    {
        return Player_Controller && !Player_Controller.Menu_Script.Menu_On && !Player_Controller.Menu_Script.PauseAct;
    }
    /// <summary>
    /// The branches run from Menu_ID 6 down to 0 in a single call. Each transition sets a Menu_ID
    /// whose branch has already been passed (4 → 6, 1 → 3, 1 → 4, 0 → 1), so one press advances
    /// exactly one screen; in a different order, one press could cascade. The click at the end
    /// plays for any menu, even one with no Use action.
    /// </summary>
    public void Use() //Вызывается у EWM
    {
        if (Check_MenuPause())
        {
            if (Menu_ID == 6 && CanControl)
            {
                StartCoroutine(DecodeStart());
            }

            if (Menu_ID == 4) 
            {
                if (!DecodeDone)
                {
                    Menu_ID = 6; //Decode
                    Menu_Block[4].SetActive(false);//Call_Detail_On
                    DecodeBlock.SetActive(true);
                    Glow1.gameObject.SetActive(false);
                }
                // Once the puzzle is solved, Use skips the decode screen and opens the message for
                // the selected entry.
                if (DecodeDone)
                {
                    CheckCallDetail();
                }
            }

            if (Menu_ID == 3)
            {
                StartCoroutine(EnterCode());
            }

            if (Menu_ID == 1) //CallList
            {
                if (Glow_ID == 0)
                {
                    if (!Done)
                    {
                        Menu_ID = 3; //Code

                        // Starts the 51 s countdown only if Timer is idle and Subtitles is still
                        // set; both the end of the countdown and CodeDone clear Subtitles.
                        if (Timer <= 0.0f && Subtitles) { Timer = 51.0f; }

                        CodeBlock.SetActive(true);
                        Menu_Block[0].SetActive(false);
                        Menu_Block[1].SetActive(false);
                        Menu_Block[2].SetActive(false);
                        Glow1.gameObject.SetActive(false);
                        Code_ID = 0;
                        GlowTransform_Code();
                    }
                    // After the code is solved, the same entry opens the call-detail list with its
                    // first item selected.
                    if (Done)
                    {
                        Menu_ID = 4; //Call_Detail_On
                        Glow_ID = 0;
                        Menu_Block[1].SetActive(false);
                        Menu_Block[4].SetActive(true);
                        GlowTransform();
                    }
                }
                // The second call-list entry opens the error page, whose text SetErrors builds
                // from Text_Localization[10].
                if (Glow_ID == 1) //CodeError
                {
                    SetErrors();
                    Menu_ID = 5;
                    Menu_Block[1].SetActive(false);
                    Menu_Block[5].SetActive(true);
                    Glow1.gameObject.SetActive(false);
                }
            }

            if (Menu_ID == 0) //Main
            {
                if(Glow_ID == 0) //KeyInput
                {
                    Menu_Block[0].SetActive(false);
                    Menu_Block[2].SetActive(true);
                    Menu_ID = 2;
                    Glow_ID = 0;
                    GlowTransform();
                    Glow1.gameObject.SetActive(false);
                }
                if(Glow_ID == 1) //CallList
                {
                    Menu_Block[0].SetActive(false);
                    Menu_Block[1].SetActive(true);
                    Menu_ID = 1;
                    Glow_ID = 0;
                    GlowTransform();

                    // Recolours two scene lights and the flare once, on the first opening of the
                    // call list while the skybox is not SkyBox[1].
                    if (RenderSettings.skybox != Player_Controller.CutSceneController.SkyBox[1] && !ChangeColor)
                    {
                        Player_Controller.CutSceneController.Elements_Act[16].GetComponent<Light>().color = Col[0];
                        Player_Controller.CutSceneController.Elements_Act[17].GetComponent<Light>().color = Col[0];
                        Player_Controller.CutSceneController.Translator_FlareColorDown();
                        ChangeColor = true;
                    }
                }
            }
            Sound[1].pitch = 1.1f;
            Sound[1].Play();
        }
    }
    public void BackFunc() //Вызывается у EWM
    {
        // Each case starts a coroutine that swaps the blocks at once but changes Menu_ID only
        // after 0.1 s, so input during that window still counts as the old menu. The glow is shown
        // again for every menu, which undoes the hiding done by Use.
        if (Check_MenuPause() && CanControl)
        {
            if (Menu_ID == 1) { StartCoroutine(Back_From2()); }

            if (Menu_ID == 2) { StartCoroutine(Back_From3()); }

            if (Menu_ID == 3) { StartCoroutine(Back_FromCode()); }

            if (Menu_ID == 4) { StartCoroutine(Back_FromCallList()); }
            
            if (Menu_ID == 5) { StartCoroutine(Back_FromError()); }

            if (Menu_ID == 6) { StartCoroutine(Back_FromDecode()); }

            if (Menu_ID == 7) { StartCoroutine(Back_FromCallDetail()); }

            Glow1.gameObject.SetActive(true);
            Sound[1].pitch = 0.9f;
            Sound[1].Play();
        }
    }

    public void ChangeCode()
    {
        if (CanControl)
        {
            // The empty string makes + join the digits as text instead of adding them: {0,4,0,7}
            // shows as 0407, not 11.
            CodeText.text = "" + Code[0] + Code[1] + Code[2] + Code[3];
            Sound[3].Play();
        }
    }

    /// <summary>
    /// Cached wait reused for the 0.3 s input delay after each enable.
    /// </summary>
    readonly WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);
    /// <summary>
    /// Returns from the call list to the main menu with entry 1 selected. GlowTransform runs both
    /// before and after the wait, and only the second call runs under Menu_ID 0.
    /// </summary>
    IEnumerator Back_From2()
    {
        Menu_Block[1].SetActive(false);
        Menu_Block[0].SetActive(true);
        Glow_ID = 1;
        GlowTransform();
        yield return new WaitForSeconds(0.1f);
        Menu_ID = 0;
        Glow_ID = 1;
        GlowTransform();
    }
    IEnumerator Back_From3()
    {
        Menu_Block[2].SetActive(false);
        Menu_Block[0].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Menu_ID = 0;
        Glow_ID = 0;
        GlowTransform();
    }
    IEnumerator Back_FromCode()
    {
        Menu_Block[0].SetActive(false);
        Menu_Block[1].SetActive(true);
        CodeBlock.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Menu_ID = 1;
        Glow_ID = 0;
        GlowTransform();
        Glow1.gameObject.SetActive(true);
    }
    IEnumerator Back_FromCallList()
    {
        Menu_Block[1].SetActive(true);
        Menu_Block[4].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Menu_ID = 1;
        Glow_ID = 0;
        GlowTransform();
    }
    IEnumerator Back_FromError()
    {
        Menu_Block[1].SetActive(true);
        Menu_Block[5].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Menu_ID = 1;
        Glow_ID = 1;
        GlowTransform();
    }
    IEnumerator Back_FromDecode()
    {
        Menu_Block[4].SetActive(true);
        DecodeBlock.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Menu_ID = 4;
        Glow_ID = 0;
        GlowTransform();
    }
    /// <summary>
    /// Restores the call-detail list from the message page. It neither resets Glow_ID nor moves the
    /// glow, so the entry that was last read stays selected.
    /// </summary>
    IEnumerator Back_FromCallDetail()
    {
        Menu_Block[4].SetActive(true);
        DecodeBlock.SetActive(false);
        Menu_Block[6].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Menu_ID = 4;
    }

    /// <summary>
    /// ButtonEnter doubles as a busy flag: while it is shown for 0.1 s, another Use is ignored. The
    /// comparison runs over Code.Length, so CodeRef needs at least that many entries. Any mismatch
    /// clears Done, and the error sound starts only if it is not already playing, so {1,2,3,4}
    /// against {1,2,3,5} plays it once.
    /// </summary>
    IEnumerator EnterCode()
    {
        if (CanControl && !ButtonEnter.activeSelf)
        {
            ButtonEnter.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            ButtonEnter.SetActive(false);
            Done = true;

            for (int i = 0; i < Code.Length; i++) 
            {
                if (CodeRef[i] != Code[i]) 
                { 
                    Done = false;
                    if (!SoundCodeError.isPlaying) { SoundCodeError.Play(); }
                } 
            }

            // CodeDone runs up to its first wait before CanControl is cleared here. It sets
            // CanControl back after 1 s, so input is blocked only for the transition.
            if (Done)
            {
                StartCoroutine(CodeDone());
                CanControl = false;
            }
        }
    }

    /// <summary>
    /// Stops the countdown for good by putting Timer below zero and clearing Subtitles. After 1 s
    /// it hides the code screen and opens the call-detail list as Menu_ID 4.
    /// </summary>
    IEnumerator CodeDone()
    {
        Timer = -1.0f;
        Subtitles = false;

        GlowCode.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.0f);
        Sound[2].Play();
        CanControl = true;
        CodeBlock.SetActive(false);
        Menu_Block[4].SetActive(true);
        Glow1.gameObject.SetActive(true);
        Menu_ID = 4;
    }

    /// <summary>
    /// Blocks input, shows the enter button for 0.4 s, waits 0.8 s more and hides the decode
    /// screen. CanControl stays false here until AlianPuzzle_Done_Corut restores it.
    /// </summary>
    IEnumerator DecodeStart()
    {
        CanControl = false;
        ButtonEnter2.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        ButtonEnter2.SetActive(false);
        yield return new WaitForSeconds(0.8f);
        DecodeBlock.SetActive(false);

        // The puzzle is instantiated only once and reused on later runs, so the wiring, difficulty
        // setting and 0.6 volume cuts below happen a single time.
        if(Puzzle == null)
        {
            Puzzle = Instantiate(PuzzlePrefab, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
            Puzzle.transform.parent = PuzzleCenter;
            Puzzle.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            Puzzle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            Puzzle.GetComponent<Alian_Isolation>().CutScene_ContComp = Player_Controller.CutSceneController;
            Puzzle.GetComponent<Alian_Isolation>().Target_Puzzle = gameObject;
            Puzzle.GetComponent<Alian_Isolation>().KeyManager = KeyManager;
            Puzzle.GetComponent<Alian_Isolation>().NumberOf_Game = 3;

            // DifID 0, 1 and 2 give timer speeds 0.8, 1.0 and 1.3. Any other value leaves the
            // prefab's own setting.
            if (Player_Controller.CutSceneController.DifID == 0)
            {
                Puzzle.GetComponent<Alian_Isolation>().SpeedTimerDifficult = 0.8f;
            }
            if (Player_Controller.CutSceneController.DifID == 1)
            {
                Puzzle.GetComponent<Alian_Isolation>().SpeedTimerDifficult = 1.0f;
            }
            if (Player_Controller.CutSceneController.DifID == 2)
            {
                Puzzle.GetComponent<Alian_Isolation>().SpeedTimerDifficult = 1.3f;
            }

            Player_Controller.CutSceneController.Music[1].volume *= 0.6f;
            Player_Controller.CutSceneController.Sound[4].volume *= 0.6f;
            Player_Controller.E_Button_Block.SetActive(false);
        }
        // Texts are refreshed before the puzzle is shown, so its first text comes from
        // Text_Localization[13].
        SetLocalization();
        Puzzle.SetActive(true);
    }

    /// <summary>
    /// Builds the error page from five copies of Text_Localization[10], separated by newlines. It
    /// reads whatever SetLocalization last stored there.
    /// </summary>
    public void SetErrors()
    {
        errorText.text = Text_Localization[10] + "\n" + Text_Localization[10] + "\n" + Text_Localization[10] + "\n" + Text_Localization[10] + "\n" + Text_Localization[10];
    }


    /// <summary>
    /// Sound hooks for the puzzle: select and act reuse the menu clicks, while error, win and final
    /// win play Sound[5], [2] and [6].
    /// </summary>
    public void AlianSoundSelect()
    {
        Sound[3].Play();
    }
    public void AlianSoundAct()
    {
        Sound[1].pitch = 1.1f;
        Sound[1].Play();
    }
    public void AlianSoundError()
    {
        Sound[5].Play();
    }
    public void AlianSoundWin()
    {
        Sound[2].Play();
    }
    public void AlianSoundWinFinal()
    {
        Sound[6].Play();
    }

    public void AlianPuzzle_Done()
    {
        StartCoroutine(AlianPuzzle_Done_Corut());
    }
    /// <summary>
    /// Timeline: at once, Menu_ID becomes 7 and DecodeDone is set. After 1 s the final win sound
    /// plays and the E button block returns. After 2 s the message page (Menu_Block[6]) appears.
    /// After 4 s CanControl is restored, ending the lock set by DecodeStart.
    /// </summary>
    IEnumerator AlianPuzzle_Done_Corut()
    {
        Menu_ID = 7;
        DecodeDone = true;

        // Entry 3 triggers the partner sequence. LookDadMessage is set before that coroutine's
        // first wait, so every later check sees it straight away.
        if(Glow_ID == 3 && !LookDadMessage)
        {
            StartCoroutine(Partner_YouGotIt());
        }

        yield return new WaitForSeconds(1.0f);
        AlianSoundWinFinal();

        Player_Controller.E_Button_Block.SetActive(true);

        yield return new WaitForSeconds(1.0f);
        Menu_Block[6].SetActive(true);

        yield return new WaitForSeconds(2.0f);
        CanControl = true;
    }

    /// <summary>
    /// Opens the message page for the selected entry of a call-detail list that is already decoded.
    /// Texts are refreshed first so that the message pair matches Glow_ID.
    /// </summary>
    public void CheckCallDetail()
    {
        SetLocalization();
        Menu_ID = 7;
        Glow1.gameObject.SetActive(false);
        Menu_Block[4].SetActive(false);
        Menu_Block[6].SetActive(true);

        // The same one-time trigger as after the puzzle, here for reopening an entry that is
        // already decoded.
        if (Glow_ID == 3 && !LookDadMessage)
        {
            StartCoroutine(Partner_YouGotIt());
        }
    }

    /// <summary>
    /// Copies Subtitles_EWM into Text_Localization index by index, so the source must hold at least
    /// as many entries, then writes entry i into Text_TextMesh[i]. The message pair is index 15 +
    /// 2×Glow_ID and the one after it, for example Glow_ID 2 → 19 and 20. A Glow_ID outside 0..3
    /// leaves the messages unchanged.
    /// </summary>
    public void SetLocalization()
    {
        for (int i = 0; i < Text_Localization.Length; i++)
        {
            Text_Localization[i] = Player_Controller.Menu_Script.SubtitlesInterface.Subtitles_EWM[i];
        }
        for (int i = 0; i < Text_TextMesh.Length; i++)
        {
            Text_TextMesh[i].text = Text_Localization[i];
        }
        if (Puzzle != null)//Tick_1 Text_Off 13
        {
            Puzzle.GetComponent<Alian_Isolation>().Texts[0] = Text_Localization[13];
        }
        if (Glow_ID == 0)
        {
            Text_TextMesh_Messages[0].text = Text_Localization[15];
            Text_TextMesh_Messages[1].text = Text_Localization[16];
        }
        if (Glow_ID == 1)
        {
            Text_TextMesh_Messages[0].text = Text_Localization[17];
            Text_TextMesh_Messages[1].text = Text_Localization[18];
        }
        if (Glow_ID == 2)
        {
            Text_TextMesh_Messages[0].text = Text_Localization[19];
            Text_TextMesh_Messages[1].text = Text_Localization[20];
        }
        if (Glow_ID == 3)
        {
            Text_TextMesh_Messages[0].text = Text_Localization[21];
            Text_TextMesh_Messages[1].text = Text_Localization[22];
        }

        // GamepadID 0 shows the back key's name as text. Any other ID shows the sprite
        // ButtonImageFin[8] instead.
        if(Player_Controller.KeyManager.GamepadID == 0)
        {
            BackButton[0].SetActive(true);
            BackButton[1].SetActive(false);
            BackButton[0].GetComponent<TextMesh>().text = KeyManager.JumpKey.ToString();
        }
        if (Player_Controller.KeyManager.GamepadID != 0)
        {
            BackButton[0].SetActive(false);
            BackButton[1].SetActive(true);
            BackButton[1].GetComponent<SpriteRenderer>().sprite = Player_Controller.Buttons_Controller.ButtonImageFin[8];
        }
    }

    /// <summary>
    /// Timeline: at once, it starts a cut-scene step and sets SoundOff on the music's fade
    /// component. At 1 s it saves, then sets task 11 to 0 and task 12 to 1. At 2 s Music[3] starts,
    /// at 3 s partner text 8 appears and at 11 s text 9.
    /// </summary>
    IEnumerator Partner_YouGotIt()
    {
        Player_Controller.CutSceneController.Translator_4_Zakat();
        LookDadMessage = true;
        Player_Controller.CutSceneController.Music[1].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
        yield return new WaitForSeconds(1.0f);

        Player_Controller.CutSceneController.Save_Trigger_Comp[3].SaveGame();
        Player_Controller.InventarController.FirstMedic = false;
        Player_Controller.InventarController.Tasks_Main_State[11] = 0;
        Player_Controller.InventarController.Tasks_Main_State[12] = 1;

        yield return new WaitForSeconds(1.0f);
        Player_Controller.CutSceneController.Music[3].Play();

        yield return new WaitForSeconds(1.0f);
        Player_Controller.CutSceneController.Partner_Timer_Text(8, 0);

        yield return new WaitForSeconds(8.0f);
        Player_Controller.CutSceneController.Partner_Timer_Text(9, 0);
    }



    //OnEnableDisable_________________________________________________________________________________

    private void OnDisable()
    {
        // Clearing StartControl here makes the next enable wait the full 0.3 s before input counts
        // again.
        StartControl = false;
    }
    private void OnEnable()
    {
        StartControl = false;
        StartCoroutine(StartControl_On());
    }

    IEnumerator StartControl_On() // Задержка применения включения
    {
        yield return wfs_03;
        StartControl = true;
    }

    /// <summary>
    /// Public refresh of all texts; Start also calls it.
    /// </summary>
    public void EWM_On()
    {
        SetLocalization();
    }
}
