/*
 * Runs an in-game terminal through a timed series of screens: an intro, a puzzle, an analysis
 * page, a nine-digit code entry, then a database menu that leads to a five-digit record lookup.
 * Update reads keyboard keys, legacy axes or gamepad/new-input values and calls Up, Down, Left,
 * Right and Use, which act on whichever page GameObjects are active. The pages' activeSelf flags
 * serve as the state, and CanControl gates input. Coroutines switch CanControl off while they step
 * through pages with WaitForSeconds delays. Public entry points such as EWM_On, AlianPuzzle_Done,
 * WinFast and EWM_FastWin start or jump between stages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RAN_Terminal : MonoBehaviour
{
    public bool UseButtonState;

    public Key_Manager KeyManager;
    public PlayerController Player_Controller;
    public TakeItem TakeItem_Comp;

    public int Level;
    public bool RAN_Terminal_Ready_ToCode;
    public bool Control;
    public bool CanControl;
    public string[] Text_Localization;
    public TextMesh[] Text_List;

    public GameObject NamePage;
    public GameObject LogoPage;
    public GameObject ProverkaPage;
    public GameObject AnalizePage;
    public GameObject EnterCodePage;
    public GameObject CodeField;


    [Header(" ____________________________________")]
    public GameObject Baza_Page;
    public GameObject Baza_Logo;
    public GameObject Baza_Menu;
    public GameObject Baza_Comands;
    
    public bool Commands;
    public GameObject ComandFin;

    [Header(" ____")]
    public GameObject CodeExemp;
    public GameObject ExempInfo;
    public GameObject LoadingPoints;
    public GameObject Exemplar_NotFound;

    [Header(" ___________________________________________________________")]
    public GameObject PuzzlePrefab;
    public GameObject Puzzle;
    public Transform PuzzleCenter;
    public bool DecodeDone;
    public bool CodeKeygenDone;





    [Header(" Code   _____________________________________________________________")]
    Vector3 TransformCash;
    public bool CodeEntering;
    public int Code_ID;
    public Transform GlowCode;
    public Transform[] CodeID_List;

    public bool LeftBut, RightBut, UpBut, DownBut;
    public int[] Code;
    public TextMesh CodeText;

    public GameObject ButtonEnter;
    public int[] CodeRef;
    public bool CodeDone;
    public AudioSource CodeError_Sound;

    [Header("  БАЗА Экземпляров ________________________________________________________")]
    public int Exemp;
    public Transform Exemp_Glow;
    public Transform[] Exemp_List;

    public Transform Glow_ExempCode;
    public Transform[] CodeID_Exemp_List;
    public TextMesh Code_ExempText;
    public int[] Code_Exemp;
    public int[] Code_ExempRef;
    public bool CodeExempDone;
    public GameObject ButtonEnter_Exemp;

    public AudioSource Sound_On;
    public AudioSource Sound_Off;
    public AudioSource Sound_Privetstvie;
    public AudioSource Sound_Privetstvie2;
    public AudioSource Sound_Proverka;
    public AudioSource Sound_Error;
    public AudioSource WomanVoice;
    public AudioSource[] Sound;
    public AudioSource Sound_Select;
    public AudioSource Sound_Enter;
    public AudioSource Sound_EnterError;

    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;
    /// <summary>
    /// Caches the shared New_Input controls only if an InputManager instance exists; otherwise
    /// controlsNew stays null, and the new-input reads in Update yield a zero move and no use
    /// press.
    /// </summary>
    void Awake()
    {
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }
        
        // Hides the pages so the terminal starts blank, with only Baza_Logo enabled among those
        // set here.
        LogoPage.SetActive(false);
        NamePage.SetActive(false);
        ProverkaPage.SetActive(false);
        Baza_Logo.SetActive(true);
        Baza_Menu.SetActive(false);
        ExempInfo.SetActive(false);
        ComandFin.SetActive(false);
    }

    void Update()
    {
        
        // The fast-win key is checked without CanControl, but WinFastCode acts only while the code
        // entry page is open.
        if (Control && Input.GetKeyDown(KeyManager.Win_Fast))
        {
            WinFastCode();
        }

        if (Control && CanControl)
        {

            // All navigation is ignored while the menu or the inventory is open.
            if (!Player_Controller.Menu_Script.Menu_On && !Player_Controller.InventarController.InventarOn)
            {

                if (Input.GetKeyDown(KeyManager.ForwMovKey)) Up();
                if (Input.GetKeyDown(KeyManager.BackMovKey)) Down();
                if (Input.GetKeyDown(KeyManager.LeftMovKey)) Left();
                if (Input.GetKeyDown(KeyManager.RightMovKey)) Right();

                if (!KeyManager.NewGamepadInput)
                {
                    // An axis past 0.4 counts as one press, latched by UpBut: a stick held at 0.8
                    // for many frames calls Up once, and must drop below 0.4 before it can step
                    // again.
                    if (Input.GetAxis(KeyManager.UpDown) >= 0.4f)
                    {
                        if (!UpBut) Up();
                        UpBut = true;
                    }
                    else UpBut = false;

                    if (Input.GetAxis(KeyManager.UpDown) <= -0.4f)
                    {
                        if (!DownBut) Down();
                        DownBut = true;
                    }
                    else DownBut = false;


                    if (Input.GetAxis(KeyManager.LeftRight) >= 0.4f)
                    {
                        if (!RightBut) Right();
                        RightBut = true;
                    }
                    else RightBut = false;

                    if (Input.GetAxis(KeyManager.LeftRight) <= -0.4f)
                    {
                        if (!LeftBut) Left();
                        LeftBut = true;
                    }
                    else LeftBut = false;




                    // Enter acts on release of the button or key, not on press.
                    if (Input.GetButtonUp(KeyManager.Enter) || Input.GetKeyUp(KeyManager.EnterKey))
                    {
                        Use();
                    }

                }
                else
                {
                    Vector2 move = Vector2.zero;
                    
                    // move stays zero when controlsNew is null, so in that case no stick direction
                    // fires in new-input mode.
                    if (KeyManager.New_Input_Mode && controlsNew != null)
                    {
                        move = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
                    }



                    // New_Input_Mode selects the source for each direction: the GamePad_Manager
                    // axis or the move vector. Both use the same 0.4 threshold and latch.
                    if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= 0.4f) || 
                        (KeyManager.New_Input_Mode && move.y >= 0.4f))
                    {
                        if (!UpBut) Up();
                        UpBut = true;
                    }
                    else UpBut = false;

                    if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= -0.4f) || 
                        (KeyManager.New_Input_Mode && move.y <= -0.4f))
                    {
                        if (!DownBut) Down();
                        DownBut = true;
                    }
                    else DownBut = false;


                    if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.4f) || 
                        (KeyManager.New_Input_Mode && move.x >= 0.4f))
                    {
                        if (!RightBut) Right();
                        RightBut = true;
                    }
                    else RightBut = false;

                    if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.4f) || 
                        (KeyManager.New_Input_Mode && move.x <= -0.4f))
                    {
                        if (!LeftBut) Left();
                        LeftBut = true;
                    }
                    else LeftBut = false;





                    // The keyboard enter key is still read on release in the gamepad branch.
                    if (Input.GetKeyUp(KeyManager.EnterKey))
                    {
                        Use();
                    }
                    
                    // The gamepad use button is read as a held state, so UseButtonState turns it
                    // into a single press. This line uses the same null check on controlsNew as
                    // move above.
                    bool enterPressed = (!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || 
                                      (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed());
                    
                    if (enterPressed)
                    {
                        if (!UseButtonState)
                        {
                            Use();
                        }
                        UseButtonState = true;
                    }
                    else UseButtonState = false;
                }
            }
        }
    }

    /// <summary>
    /// On the main code field, raises the selected digit, wrapping 9 to 0. On the command list,
    /// moves the selection up through four entries, wrapping 0 to 3. On the record code field,
    /// raises that digit. If several of these pages are active at once, each branch runs.
    /// </summary>
    public void Up()
    {
        if (CanControl)
        {
            if (CodeField.activeSelf)
            {
                Code[Code_ID]++;
                if (Code[Code_ID] >= 10) Code[Code_ID] = 0;
                ChangeCode();
            }
            if (Baza_Comands.activeSelf)
            {
                Exemp--;
                if (Exemp <= -1) Exemp = 3;
                GlowTransform_Exemp();
            }
            if (CodeExemp.activeSelf)
            {
                Code_Exemp[Code_ID]++;
                if (Code_Exemp[Code_ID] >= 10) Code_Exemp[Code_ID] = 0;
                ChangeCode_Exemp();
            }

        }

    }
    /// <summary>
    /// Mirrors Up: digits wrap from 0 to 9, and the command selection moves down, wrapping 3 to 0.
    /// </summary>
    public void Down()
    {
        if (CanControl)
        {
            if (CodeField.activeSelf)
            {
                Code[Code_ID]--;
                if (Code[Code_ID] <= -1) Code[Code_ID] = 9;
                ChangeCode();
            }

            if (Baza_Comands.activeSelf)
            {
                Exemp++;
                if (Exemp >= 4) Exemp = 0;
                GlowTransform_Exemp();
            }

            if (CodeExemp.activeSelf)
            {
                Code_Exemp[Code_ID]--;
                if (Code_Exemp[Code_ID] <= -1) Code_Exemp[Code_ID] = 9;
                ChangeCode_Exemp();
            }
        }
    }
    /// <summary>
    /// Moves the shared cursor Code_ID across nine digits (0 to 8) on the main code or five digits
    /// (0 to 4) on the record code, wrapping back to 0.
    /// </summary>
    public void Right()
    {
        if (CanControl)
        {
            if (CodeField.activeSelf)
            {
                Code_ID++;
                if (Code_ID >= 9) Code_ID = 0;
                GlowTransform_Code();
            }

            if (CodeExemp.activeSelf)
            {
                Code_ID++;
                if (Code_ID >= 5) Code_ID = 0;
                GlowTransform_ExempCode();
            }
        }
    }
    /// <summary>
    /// Moves the cursor left, wrapping from 0 to 8 on the main code or from 0 to 4 on the record
    /// code.
    /// </summary>
    public void Left()
    {
        if (CanControl && CodeField.activeSelf)
        {
            Code_ID--;
            if (Code_ID <= -1) Code_ID = 8;
            GlowTransform_Code();
        }
        if (CodeExemp.activeSelf)
        {
            Code_ID--;
            if (Code_ID <= -1) Code_ID = 4;
            GlowTransform_ExempCode();
        }
    }

    /// <summary>
    /// Moves the highlight to the x of the selected digit marker and keeps its y and z. CodeID_List
    /// needs an entry for every Code_ID value, 0 through 8.
    /// </summary>
    public void GlowTransform_Code()
    {
        TransformCash = GlowCode.localPosition;
        TransformCash.x = CodeID_List[Code_ID].localPosition.x;
        GlowCode.localPosition = TransformCash;
        Sound_Select_1();
    }
    /// <summary>
    /// Moves the highlight vertically to the selected entry's y. Exemp_List needs four entries, one
    /// for each Exemp value from 0 to 3.
    /// </summary>
    public void GlowTransform_Exemp()
    {
        TransformCash = Exemp_Glow.localPosition;
        TransformCash.y = Exemp_List[Exemp].localPosition.y;
        Exemp_Glow.localPosition = TransformCash;
        Debug.Log("GlowTransform_Exemp");
        Sound_Select_1();
    }



    /// <summary>
    /// Cursor moves play the shared select source at pitch 1.1, and digit changes play it at 0.9
    /// (Sound_Select_2).
    /// </summary>
    public void Sound_Select_1()
    {
        Sound_Select.pitch = 1.1f;
        Sound_Select.Play();
    }
    public void Sound_Select_2()
    {
        Sound_Select.pitch = 0.9f;
        Sound_Select.Play();
    }


    public void GlowTransform_ExempCode()
    {
        Sound_Select_1();
        TransformCash = Glow_ExempCode.localPosition;
        TransformCash.x = CodeID_Exemp_List[Code_ID].localPosition.x;
        Glow_ExempCode.localPosition = TransformCash;
    }

    /// <summary>
    /// Concatenating with "" turns each int digit into text, so digits {1,2,0,…} show as "120…".
    /// Code must hold at least nine elements.
    /// </summary>
    public void ChangeCode()
    {
        if (CanControl)
        {
            Sound_Select_2();
            CodeText.text = Code[0] + "" + Code[1] + "" + Code[2] + "" + Code[3] + "" + Code[4] + "" + Code[5] + "" + Code[6] + "" + Code[7] + "" + Code[8];
        }
    }
    /// <summary>
    /// Same as ChangeCode, for the five record digits.
    /// </summary>
    public void ChangeCode_Exemp()
    {
        if (CanControl)
        {
            Sound_Select_2();
            Code_ExempText.text = Code_Exemp[0] + "" + Code_Exemp[1] + "" + Code_Exemp[2] + "" + Code_Exemp[3] + "" + Code_Exemp[4];
        }
    }



    /// <summary>
    /// On the first call, Level is 0, so the intro starts and Level becomes 1. The Level == 1 check
    /// has already run by then, so control stays off. On later calls, control turns on at once.
    /// </summary>
    public void EWM_On()
    {
        SetLocalization();
        Sound_On.Play();
        if (Level == 1) CanControl = true;
        if (Level == 0)
        {
            StartCoroutine(StartLogo());
            Level = 1;
        }
        // When the ready flag is set, the terminal jumps straight to code entry unless that page
        // is already open.
        if (RAN_Terminal_Ready_ToCode && !EnterCodePage.activeSelf)
        {
            EnterCode_Open();
        }
    }

    /// <summary>
    /// Copies strings from offset 42 of Subtitles_EWM, so Text_Localization[0] takes entry 42 and
    /// Text_Localization[5] takes entry 47. Subtitles_EWM must hold at least 42 +
    /// Text_Localization.Length entries. Text_List[1] and [2] are not set here; StartLogo and
    /// AlianPuzzle_Done_Corut set them at their stages.
    /// </summary>
    public void SetLocalization()
    {
        for (int i = 0; i < Text_Localization.Length; i++)
        {
            Text_Localization[i] = Player_Controller.Menu_Script.SubtitlesInterface.Subtitles_EWM[i + 42];
        }
        // The puzzle's first text is refreshed only if the puzzle has been created.
        if (Puzzle != null) Puzzle.GetComponent<Alian_Isolation>().Texts[0] = Text_Localization[3];
        Text_List[0].text = Text_Localization[0];
        Text_List[3].text = Text_Localization[5];
        Text_List[4].text = Text_Localization[6];
        Text_List[5].text = Text_Localization[7];
        Text_List[6].text = Text_Localization[8];
        Text_List[7].text = Text_Localization[9];
        Text_List[8].text = Text_Localization[10];
        Text_List[9].text = Text_Localization[11];
        Text_List[10].text = Text_Localization[12];
        Text_List[11].text = Text_Localization[13];
        Text_List[12].text = Text_Localization[14];
        Text_List[13].text = Text_Localization[13];
        Text_List[14].text = Text_Localization[15];
        Text_List[15].text = Text_Localization[16];
        Text_List[16].text = Text_Localization[17];
        Text_List[17].text = Text_Localization[18];
        Text_List[18].text = Text_Localization[19];
        Text_List[19].text = Text_Localization[20];
        Text_List[20].text = Text_Localization[21];
        Text_List[21].text = Text_Localization[22];
        Text_List[22].text = Text_Localization[23];
        Text_List[23].text = Text_Localization[24];
        Text_List[24].text = Text_Localization[25];
        Text_List[25].text = Text_Localization[26];
    }

    /// <summary>
    /// Before each stage, checks whether the code entry page has opened and skips the rest if so.
    /// The timeline is: 0.5 s, show logo; 3 s, hide it; 2 s, show the check page; 4 s, change its
    /// text; then start DecodeStart. CanControl is left false here.
    /// </summary>
    IEnumerator StartLogo()
    {
        CanControl = false;
        if (!EnterCodePage.activeSelf)
        {
            yield return new WaitForSeconds(0.5f);
            LogoPage.SetActive(true);
            Sound_Privetstvie.Play();

            if (!EnterCodePage.activeSelf)
            {
                yield return new WaitForSeconds(3f);
                LogoPage.SetActive(false);

                if (!EnterCodePage.activeSelf)
                {
                    yield return new WaitForSeconds(2f);
                    Text_List[1].text = Text_Localization[1];
                    ProverkaPage.SetActive(true);
                    Sound_Proverka.Play();

                    yield return new WaitForSeconds(4f);
                    Text_List[1].text = Text_Localization[2];

                    StartCoroutine(DecodeStart());
                }
            }
        }
    }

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

    /// <summary>
    /// After 3.5 s, creates the puzzle only once and reuses it on later calls. It is parented at
    /// PuzzleCenter's local origin and given this GameObject, the key manager, game number 3 and a
    /// speed factor by DifID: 0, 1 and 2 give 0.8, 1 and 1.3. Any other DifID leaves the prefab
    /// value.
    /// </summary>
    IEnumerator DecodeStart()
    {
        yield return new WaitForSeconds(3f);
        ProverkaPage.SetActive(false);
        yield return new WaitForSeconds(0.5f);

        if (Puzzle == null)
        {
            Puzzle = Instantiate(PuzzlePrefab, new Vector3(0, 0, 0), Quaternion.identity);
            Puzzle.transform.parent = PuzzleCenter;
            Puzzle.transform.localPosition = new Vector3(0, 0, 0);
            Puzzle.transform.localEulerAngles = new Vector3(0, 0, 0);
            Puzzle.GetComponent<Alian_Isolation>().CutScene_ContComp = Player_Controller.CutSceneController;
            Puzzle.GetComponent<Alian_Isolation>().Target_Puzzle = gameObject;
            Puzzle.GetComponent<Alian_Isolation>().KeyManager = KeyManager;
            Puzzle.GetComponent<Alian_Isolation>().NumberOf_Game = 3;

            if (Player_Controller.CutSceneController.DifID == 0) Puzzle.GetComponent<Alian_Isolation>().SpeedTimerDifficult = 0.8f;
            if (Player_Controller.CutSceneController.DifID == 1) Puzzle.GetComponent<Alian_Isolation>().SpeedTimerDifficult = 1f;
            if (Player_Controller.CutSceneController.DifID == 2) Puzzle.GetComponent<Alian_Isolation>().SpeedTimerDifficult = 1.3f;
        }
        // Runs after creation so the new puzzle's Texts[0] receives the localized string.
        SetLocalization();
        Sound_Proverka.Stop();
        Puzzle.SetActive(true);
    }


    public void AlianPuzzle_Done()
    {
        // Runs as a coroutine so the caller returns at once.
        StartCoroutine(AlianPuzzle_Done_Corut());
    }
    /// <summary>
    /// DecodeDone is set immediately. The timeline is: 2 s, hide the puzzle; 0.3 s, show the
    /// analysis page; 4 s, show the error text and lower Music[5] to 0.1; 0.7 s, play the voice;
    /// 0.7 s, play Music[8] and call TakeItem_Comp.Ready_To_Crack.
    /// </summary>
    IEnumerator AlianPuzzle_Done_Corut()
    {
        DecodeDone = true;
        Sound_Proverka.Play();
        yield return new WaitForSeconds(2f);

        Puzzle.SetActive(false);

        yield return new WaitForSeconds(0.3f);
        AnalizePage.SetActive(true);

        yield return new WaitForSeconds(4f);
        Text_List[2].text = Text_Localization[4];
        Text_List[2].gameObject.SetActive(true);
        Sound_Error.Play();
        Player_Controller.CutSceneController.Music[5].volume = 0.1f;

        yield return new WaitForSeconds(0.7f);
        WomanVoice.Play();

        yield return new WaitForSeconds(0.7f);
        Player_Controller.CutSceneController.Music[8].Play();
        Sound_Proverka.Stop();
        TakeItem_Comp.Ready_To_Crack();
    }
    /// <summary>
    /// Hides CodeField first, so the digits appear only after the coroutine's 2 s delay. Clearing
    /// the ready flag stops EWM_On from reopening this page.
    /// </summary>
    public void EnterCode_Open()
    {
        CodeField.SetActive(false);
        EnterCodePage.SetActive(true);
        AnalizePage.SetActive(false);
        StartCoroutine(EnterCode_Open_Corut());
        RAN_Terminal_Ready_ToCode = false;
    }

    /// <summary>
    /// Digits appear after 2 s, but input returns only 3 s later, 5 s after opening.
    /// </summary>
    IEnumerator EnterCode_Open_Corut()
    {
        RAN_Terminal_Ready_ToCode = false;
        CanControl = false;
        yield return new WaitForSeconds(2f);
        CodeField.SetActive(true);
        CodeEntering = true;

        yield return new WaitForSeconds(3f);
        CanControl = true;
    }

    /// <summary>
    /// Does nothing while the menu is open or the game is paused. One press can reach several
    /// branches if several pages are active.
    /// </summary>
    public void Use()
    {
        if (Check_MenuPause())
        {
            if (EnterCodePage.activeSelf) StartCoroutine(EnterCode());
            if (CodeExemp.activeSelf) StartCoroutine(EnterCode_Exemp());


            if (Baza_Menu.activeSelf)
            {
                // Only command entry 2 proceeds; the other entries play the error sound.
                if (Baza_Comands.activeSelf && Exemp == 2)
                {
                    Sound_Enter.Play();
                    StartCoroutine(CommandSelect());
                }
                if (Baza_Comands.activeSelf && Exemp != 2) Sound_EnterError.Play();
            }

            // The first press on the menu opens the command list. Commands then stays true, so the
            // list never reopens. The list is activated after a 0.1 s delay, so this same press
            // does not also select a command above.
            if (Baza_Menu.activeSelf && !Baza_Comands.activeSelf && !Commands)
            {
                Sound_Enter.Play();
                StartCoroutine(Baza_Comands_On());
            }
           
        }
        
    }

    public bool Check_MenuPause()
    {
        // Player_Controller uses Unity's object truth test, so a missing or destroyed controller
        // makes this false.
        return Player_Controller && !Player_Controller.Menu_Script.Menu_On && !Player_Controller.Menu_Script.PauseAct;
    }

    IEnumerator Baza_Comands_On()
    {
        Commands = true;
        yield return new WaitForSeconds(0.1f);
        Baza_Comands.SetActive(true);
    }



    /// <summary>
    /// The timeline is: 0.1 s, replace the list with ComandFin; 1 s, show the record code page and
    /// hide the menu; 3 s, call Dorveno_Mind(2, 0).
    /// </summary>
    IEnumerator CommandSelect()//При выборе выполняемого кода
    {
        Sound_Proverka.Play();
        Sound_Enter.Play();
        yield return new WaitForSeconds(0.1f);
        Baza_Comands.SetActive(false);
        ComandFin.SetActive(true);

        yield return new WaitForSeconds(1f);
        CodeExemp.SetActive(true);
        Baza_Menu.SetActive(false);
        // Code_ID is shared with the main code field, where it may reach 8, but the record code
        // has only five markers, so the cursor restarts at 0.
        Code_ID = 0;
        Sound_Proverka.Stop();
        Sound[9].Play();



        yield return new WaitForSeconds(3f);
        Player_Controller.CutSceneController.Dorveno_Mind(2, 0);
    }

    /// <summary>
    /// Opens code entry at once with control on, skipping the intro and puzzle.
    /// </summary>
    public void WinFast()
    {
        AnalizePage.SetActive(false);
        LogoPage.SetActive(false);
        EnterCodePage.SetActive(true);
        CanControl = true;
        CodeField.SetActive(true);
        CodeEntering = true;
    }

    /// <summary>
    /// Ignored while ButtonEnter is still shown, that is, within 0.1 s of the previous press.
    /// CanControl is checked before the delay.
    /// </summary>
    IEnumerator EnterCode()
    {
        if (CanControl && !ButtonEnter.activeSelf)
        {
            ButtonEnter.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            ButtonEnter.SetActive(false);

            CodeDone = true;

            // Every position must match CodeRef; a single mismatch fails the code. CodeRef must be
            // at least as long as Code.
            for (int i = 0; i < Code.Length; i++)
            {
                if (CodeRef[i] != Code[i])
                {
                    CodeDone = false;
                }
            }


            if (!CodeDone)
            {
                Sound_EnterError.Play();

            }


            if (CodeDone)
            {
                Sound_Enter.Play();
                StartCoroutine(CodeDone_Func());
                CanControl = false;
            }
        }
    }

    /// <summary>
    /// Marks hologram element 6 as won, then hides the code page and element 34. After 1 + 1 + 3 +
    /// 3 = 8 s, it shows the name page and menu and restores control. WinFastCode calls this
    /// directly, without the digit check.
    /// </summary>
    IEnumerator CodeDone_Func()
    {
        CodeKeygenDone = true;
        Player_Controller.CutSceneController.Elements_Act[6].GetComponent<Puzzle_Holograma_Code>().Win = true;
        yield return new WaitForSeconds(1f);

        EnterCodePage.SetActive(false);
        CodeField.SetActive(false);
        Sound_Proverka.Play();
        Player_Controller.CutSceneController.Elements_Act[34].SetActive(false);

        yield return new WaitForSeconds(1f);
        Sound[7].Play();


        yield return new WaitForSeconds(3f);
        Sound_Privetstvie2.Play();
        Baza_Page.SetActive(true);
        Baza_Logo.SetActive(true);
        if (Player_Controller.CutSceneController) Player_Controller.CutSceneController.StopKeygen_Music();

        yield return new WaitForSeconds(3f);
        Sound_Proverka.Stop();
        Baza_Logo.SetActive(false);
        NamePage.SetActive(true);
        Baza_Menu.SetActive(true);
        CanControl = true;
        Sound[8].Play();
    }

    /// <summary>
    /// The timeline is: 0.2 s, then 3 s of loading dots; show the record info and call
    /// FindFather_Coord; 1.5 s, play Music[9]; 3.5 s, return control.
    /// </summary>
    IEnumerator CodeDoneExemp_Func()
    {
        Sound_Proverka.Play();
        CodeExemp.SetActive(false);
        CanControl = false;
        yield return new WaitForSeconds(0.2f);
        LoadingPoints.SetActive(true);
        yield return new WaitForSeconds(3f);
        LoadingPoints.SetActive(false);
        ExempInfo.SetActive(true);
        Sound_Proverka.Stop();
        AlianSoundWinFinal();
        if (Player_Controller.CutSceneController) Player_Controller.CutSceneController.FindFather_Coord();
        yield return new WaitForSeconds(1.5f);
        Player_Controller.CutSceneController.Music[9].Play();
        yield return new WaitForSeconds(3.5f);
        CanControl = true;
    }

    IEnumerator Exemplar_NotFound_Show()
    {
        Sound_EnterError.Play();
        Exemplar_NotFound.SetActive(true);
        yield return new WaitForSeconds(1f);
        Exemplar_NotFound.SetActive(false);
    }
    /// <summary>
    /// Does nothing once the record info is shown. Digits are checked against Code_ExempRef the
    /// same way as in EnterCode.
    /// </summary>
    IEnumerator EnterCode_Exemp()
    {
        if (CanControl && !ExempInfo.activeSelf)
        {
            ButtonEnter_Exemp.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            ButtonEnter_Exemp.SetActive(false);

            CodeExempDone = true;

            for (int i = 0; i < Code_Exemp.Length; i++)
            {
                if (Code_ExempRef[i] != Code_Exemp[i])
                {
                    CodeExempDone = false;
                }
                
            }

            // The not-found message is shown only if it is not already visible, so a repeated
            // wrong entry within its 1 s stays silent.
            if (!CodeExempDone && !Exemplar_NotFound.activeSelf)
            {
                Sound_EnterError.Play();
                StartCoroutine(Exemplar_NotFound_Show());
            }


            if (CodeExempDone)
            {
                Sound_Enter.Play();
                StartCoroutine(CodeDoneExemp_Func());
                CanControl = false;
            }
        }
    }

    /// <summary>
    /// Jumps straight to the final record info screen. Setting Level to 1 means a later EWM_On
    /// enables control without replaying the intro.
    /// </summary>
    public void EWM_FastWin()
    {
        SetLocalization();
        Level = 1;
        LoadingPoints.SetActive(false);
        ExempInfo.SetActive(true);
        Baza_Page.SetActive(true);
        Baza_Logo.SetActive(false);
    }

    public void WinFastCode()
    {
        // Acts only while the code entry page is open.
        if (EnterCodePage.activeSelf)
        {
            StartCoroutine(CodeDone_Func());
        }
    }
}
