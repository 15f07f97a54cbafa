/*
 * Runs a timed code-entry minigame. GenerateCode rolls a four-step code over an eight-cell board,
 * shows the target sequence in Key_Ref_Root and empties the progress bar, which Update then fills
 * each frame. Update also turns keyboard, legacy gamepad or new Input System input into cursor
 * moves and EnterCode calls, using one-shot flags so a held stick moves the cursor only once. A
 * completed code either ends the puzzle or, when NumberOf_Game asks for more rounds, advances
 * FactGame and regenerates. A wrong cell or a full bar regenerates with a white flash, and
 * Target_Puzzle gets every outcome and sound cue through SendMessage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Alian_Isolation : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;

    /// <summary>
    /// Rounds needed to finish. EnterCode only advances FactGame from 1 to 2 and from 2 to 3, so
    /// the puzzle ends when FactGame reaches this value.
    /// </summary>
    public int NumberOf_Game = 1;

    /// <summary>
    /// Current round, starting at 1. TextSet labels it A, B or C.
    /// </summary>
    public int FactGame = 1;

    public float SpeedTimerDifficult = 1f;

    public float SpeedTimer = 1f;

    /// <summary>
    /// Per-round bar speed multiplier. EnterCode sets it to 1.8 on entering round 2 and to 1.4 on
    /// entering round 3.
    /// </summary>
    private float SpeedTimerLevel = 1f;

    private bool UseButtonState;
    private bool UpButton;
    private bool DownButton;
    private bool LeftButton;
    private bool RightButton;

    public Key_Manager KeyManager;


    /// <summary>
    /// Previous digit while rolling Key_Code, used to spot an immediate repeat.
    /// </summary>
    private int Key_Code_Cash;
    /// <summary>
    /// The four board cells, 0 to 7, that must be selected in order.
    /// </summary>
    public int[] Key_Code;
    /// <summary>
    /// Step of Key_Code the player has reached, from 0 to 3.
    /// </summary>
    public int Code_ID;
    private int Key_Code_ID;

    public Sprite[] KeyImage;
    private int KeyInt;
    public SpriteRenderer[] Key_Ref_Root;
    public GameObject RefBlock;
    public SpriteRenderer[] Key_Ref_Bord;
    public GameObject RefBordBlock;

    /// <summary>
    /// Start offset into KeyImage for the board sprites, so each new code uses a different window
    /// of the sprite set.
    /// </summary>
    private int RandomBord_ID;
    public Transform[] Key_Ref_Bord_Tr;
    public Transform GlowSelect;
    /// <summary>
    /// Cursor cell. Cells 0 to 3 form one row and 4 to 7 the other, as Up, Down, Left and Right
    /// treat them.
    /// </summary>
    public int GlowID;

    public Transform WhiteScreen;

    public Transform ShkalaBlock;
    public Transform Shkala;
    /// <summary>
    /// Working copy of the bar scale, where x is the fill fraction.
    /// </summary>
    private Vector3 ShkalaVec;

    public string[] Texts;
    public string TextsCash;
    public TextMesh TextClaster;
    public TextMesh TextProcent;

    public GameObject Target_Puzzle;

    public AudioSource ProgressSound;

    public GameObject Podskazka;

    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;

    // Запуск
    void Start()
    {
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }

        // Opens with the white flash rather than the NewGame intermission.
        GenerateCode(1);
    }

    /// <summary>
    /// An argument of 1 flashes the white screen and 0 runs the NewGame intermission. Any other
    /// value starts neither, but the code and bar are still reset.
    /// </summary>
    public void GenerateCode(int WhiteScreen)
    {
        TextProcent.text = "0%";

        ShkalaVec = new Vector3(0f, 1f, 1f);
        Shkala.localScale = new Vector3(0f, Shkala.localScale.y, Shkala.localScale.z);

        if (WhiteScreen == 1)
        {
            StartCoroutine(WhiteScreenCorut());
        }
        if (WhiteScreen == 0)
        {
            StartCoroutine(NewGame());
        }

        Code_ID = 0;
        GlowID = 0;
        Key_Code = new int[4];
        // Rebuilt to match Key_Ref_Bord so GlowTransform can index it by GlowID. GlowTransform
        // therefore needs GenerateCode to have run first.
        Key_Ref_Bord_Tr = new Transform[Key_Ref_Bord.Length];

        // Integer Random.Range excludes its upper bound, giving 0 to 7. KeyImage therefore needs
        // at least 7 + Key_Ref_Bord.Length sprites.
        RandomBord_ID = Random.Range(0, 8);

        for (int a = 0; a < Key_Code.Length; a++)
        {
            Key_Code[a] = Random.Range(0, 8);

            // A digit equal to the one before it is rolled once more. The second roll can still
            // repeat: 3, 3 re-rolls the second 3, and may draw 3 again.
            if (Key_Code[a] == Key_Code_Cash && a >= 1)
            {
                Key_Code[a] = Random.Range(0, 8);
            }
            Key_Code_Cash = Key_Code[a];
        }

        for (int a = 0; a < Key_Ref_Bord.Length; a++)
        {
            Key_Ref_Bord[a].sprite = KeyImage[RandomBord_ID + a];
            Key_Ref_Bord_Tr[a] = Key_Ref_Bord[a].GetComponent<Transform>();
        }

        for (int a = 0; a < Key_Ref_Root.Length; a++)
        {
            // Key_Code values index Key_Ref_Bord, so the board needs eight cells. Key_Ref_Root can
            // have at most four entries, one per code step.
            Key_Ref_Root[a].sprite = Key_Ref_Bord[Key_Code[a]].sprite;
        }

        GlowTransform();

        Podskazka.SetActive(true);

        // The hint stays hidden when DifID is 2 or more.
        if (CutScene_ContComp.DifID >= 2)
        {
            Podskazka.SetActive(false);
        }

        TextSet();
    }

    /// <summary>
    /// A FactGame value outside 1 to 3 leaves the label unchanged.
    /// </summary>
    public void TextSet()
    {
        if (FactGame == 1)
        {
            TextClaster.text = Texts[0] + " A";
        }

        if (FactGame == 2)
        {
            TextClaster.text = Texts[0] + " B";
        }

        if (FactGame == 3)
        {
            TextClaster.text = Texts[0] + " C";
        }
    }

    /// <summary>
    /// For these 0.7 s the move methods ignore input, and Update's timer and input are paused.
    /// </summary>
    IEnumerator WhiteScreenCorut()
    {
        WhiteScreen.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        WhiteScreen.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the reference row and bar for 1.5 s, which also pauses Update. It then resets Code_ID
    /// and the bar again so the new round starts empty.
    /// </summary>
    IEnumerator NewGame()
    {
        RefBlock.SetActive(false);

        Shkala.localScale = new Vector3(1f, 1f, 1f);
        TextProcent.text = "0%";

        yield return new WaitForSeconds(0.5f);

        ShkalaBlock.gameObject.SetActive(false);

        yield return new WaitForSeconds(1f);

        RefBlock.SetActive(true);

        ShkalaBlock.gameObject.SetActive(true);
        Code_ID = 0;
        TextProcent.text = "0%";
        ShkalaVec = new Vector3(0f, 1f, 1f);
        Shkala.localScale = new Vector3(0f, Shkala.localScale.y, Shkala.localScale.z);
    }

    /// <summary>
    /// Deactivating this object at the end stops Update for good.
    /// </summary>
    IEnumerator Win()
    {
        ShkalaBlock.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.6f);

        RefBordBlock.SetActive(false);
        this.gameObject.SetActive(false);
    }

    public void GlowTransform()
    {
        GlowSelect.position = Key_Ref_Bord_Tr[GlowID].position;
        Target_Puzzle.SendMessage("AlianSoundSelect");
    }

    // Проверка блокировки
    public bool Check_MenuPause()
    {
        // True only when KeyManager and its Menu_Script exist, the menu is closed and the game is
        // not paused.
        return KeyManager && KeyManager.Menu_Script && KeyManager.Menu_Script.Menu_On == false && KeyManager.Menu_Script.PauseAct == false;
    }

    public void EnterCode()
    {
        if (Check_MenuPause() == false) { return; }


        // A correct cell blanks its sprite in the reference row to show progress.
        if (GlowID == Key_Code[Code_ID])
        {
            Key_Ref_Root[Code_ID].sprite = null;
            if (Code_ID == 3)
            {
                // Final round: report completion and play the win animation.
                if (FactGame == NumberOf_Game)
                {
                    if (Target_Puzzle)
                    {
                        Target_Puzzle.SendMessage("AlianPuzzle_Done");
                    }
                    Target_Puzzle.SendMessage("AlianSoundWin");
                    StartCoroutine(Win());
                }

                // This is checked before the FactGame == 1 branch so one completed code advances
                // only one round. If the order were reversed, 1 → 2 would immediately also pass
                // this check and skip to 3.
                if (NumberOf_Game >= 3 && FactGame == 2)
                {
                    FactGame += 1;
                    SpeedTimerLevel = 1.4f;
                    GenerateCode(0);
                    Target_Puzzle.SendMessage("AlianSoundWin");
                }
                if (NumberOf_Game >= 2 && FactGame == 1)
                {
                    FactGame += 1;
                    SpeedTimerLevel = 1.8f;
                    GenerateCode(0);
                    Target_Puzzle.SendMessage("AlianSoundWin");
                }
            }
            // Code_ID stops at 3. At 3 the completed code has already been handled above.
            if (Code_ID <= 2)
            {
                Code_ID += 1;
            }
        }

        else
        {
            // Any wrong cell restarts with a fresh code and a flash.
            GenerateCode(1);
            Target_Puzzle.SendMessage("AlianSoundError");
        }
        Target_Puzzle.SendMessage("AlianSoundAct");
    }

    public void Up()
    {
        if (WhiteScreen.gameObject.activeSelf == false)
        {
            // Up and Down both add 4 and wrap at 8, which switches rows: 2 → 6, and 6 → 2.
            GlowID += 4;
            if (GlowID >= 8)
            {
                GlowID -= 8;
            }
            GlowTransform();
        }
    }

    public void Down()
    {
        if (WhiteScreen.gameObject.activeSelf == false)
        {
            GlowID += 4;
            if (GlowID >= 8)
            {
                GlowID -= 8;
            }
            GlowTransform();
        }
    }

    public void Left()
    {
        if (WhiteScreen.gameObject.activeSelf == false)
        {
            // Moves within the first row and wraps 0 → 3. The else branch wraps the second row, 4
            // → 7.
            if (GlowID >= 0 && GlowID <= 3)
            {
                GlowID -= 1;
                if (GlowID <= -1)
                {
                    GlowID = 3;
                }
            }
            else
            {
                GlowID -= 1;
                if (GlowID <= 3)
                {
                    GlowID = 7;
                }
            }
            GlowTransform();
        }
    }

    public void Right()
    {
        if (WhiteScreen.gameObject.activeSelf == false)
        {
            // Wraps within each row: 3 → 0 and 7 → 4.
            if (GlowID >= 0 && GlowID <= 3)
            {
                GlowID += 1;
                if (GlowID >= 4)
                {
                    GlowID = 0;
                }
            }
            else
            {
                GlowID += 1;
                if (GlowID >= 8)
                {
                    GlowID = 4;
                }
            }
            GlowTransform();
        }
    }

    private void Update()
    {
        // Timer and input run only while no flash is showing and both the bar and the reference
        // row are visible. NewGame and Win hide these.
        if (WhiteScreen.gameObject.activeSelf == false && ShkalaBlock.gameObject.activeSelf == true && RefBlock.activeSelf == true)
        {
            ShkalaVec = Shkala.localScale;

            if (ShkalaVec.x <= 0.99f)
            {
                ProgressSound.mute = false;
                // With every multiplier at 1 the bar gains 0.05 per second and reaches 0.99 in
                // about 19.8 s. The 1.8 of round 2 cuts this to about 11 s.
                ShkalaVec.x += Time.deltaTime * 0.05f * SpeedTimer * SpeedTimerLevel * SpeedTimerDifficult;
                TextProcent.text = Mathf.Round(ShkalaVec.x * 100f) + "%";

                // Time ran out, so the player gets a new code with a flash and the error sound.
                if (ShkalaVec.x >= 0.99f)
                {
                    GenerateCode(1);
                    Target_Puzzle.SendMessage("AlianSoundError");
                }
            }

            Shkala.localScale = ShkalaVec;

            // Pitch rises from 0.3 to about 1.29 as the bar fills.
            ProgressSound.pitch = 0.3f + ShkalaVec.x;

           // Instant-win shortcut, honoured only while the profiler object is shown.
           if (KeyManager.Menu_Script && KeyManager.Menu_Script.ProfilerGO && KeyManager.Menu_Script.ProfilerGO.activeSelf == true && ShkalaBlock.gameObject.activeSelf == true && Input.GetKeyDown(KeyManager.Win_Fast))
           {
               WinFast();
           }


            if (KeyManager.NewGamepadInput == false)
            {
                if (Input.GetButtonDown(KeyManager.Enter) || Input.GetKeyDown(KeyManager.EnterKey))
                {
                    if (WhiteScreen.gameObject.activeSelf == false)
                    {
                        EnterCode();
                    }
                }

                // A 0.4 dead zone. The flag makes a held stick act once until it returns below the
                // threshold.
                if (Input.GetAxis(KeyManager.UpDown) >= 0.4f)
                {
                    if (UpButton == false)
                    {
                        Up();
                    }
                    UpButton = true;
                }
                else
                {
                    UpButton = false;
                }


                if (Input.GetAxis(KeyManager.UpDown) <= -0.4f)
                {
                    if (DownButton == false)
                    {
                        Down();
                    }
                    DownButton = true;
                }
                else
                {
                    DownButton = false;
                }

                if (Input.GetAxis(KeyManager.LeftRight) >= 0.4f)
                {
                    if (RightButton == false)
                    {
                        Right();
                    }
                    RightButton = true;
                }
                else
                {
                    RightButton = false;
                }


                if (Input.GetAxis(KeyManager.LeftRight) <= -0.4f)
                {
                    if (LeftButton == false)
                    {
                        Left();
                    }
                    LeftButton = true;
                }
                else
                {
                    LeftButton = false;
                }
            }

            // New, Новый Код gamepad ################################################# #################################################
            // Есть Новый
            else
            {
                if (WhiteScreen.gameObject.activeSelf == false)
                {
                    // Keyboard Enter also works in this mode.
                    if (Input.GetKeyDown(KeyManager.EnterKey))
                    {
                        EnterCode();
                    }

                    // Acts only on the frame the use button goes down. UseButtonState remembers
                    // that it is held.
                    if ((KeyManager.New_Input_Mode == false && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode == true && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))  // Клавиша
                    {
                        if (UseButtonState == false)
                        {
                            EnterCode();
                        }
                        UseButtonState = true;

                    }
                    else  // Иначе не нажата
                    {
                        UseButtonState = false;
                    }
                }

                // Джойстик
                Vector2 joystick = Vector2.zero;
                // In legacy mode joystick stays zero, so only the GamePad_Manager axes count.
                if (KeyManager.New_Input_Mode == true && controlsNew != null)
                {
                    joystick = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
                }

                if ((KeyManager.New_Input_Mode == false && GamePad_Manager.GetAxis(CAxis.LY, 0) >= 0.4f) || (KeyManager.New_Input_Mode == true && joystick.y >= 0.4f))  // UP
                {
                    if (UpButton == false)
                    {
                        Up();
                    }
                    UpButton = true;
                }
                else
                {
                    UpButton = false;
                }

                if ((KeyManager.New_Input_Mode == false && GamePad_Manager.GetAxis(CAxis.LY, 0) <= -0.4f) || (KeyManager.New_Input_Mode == true && joystick.y <= -0.4f))   // DOWN
                {
                    if (DownButton == false)
                    {
                        Down();
                    }
                    DownButton = true;
                }
                else
                {
                    DownButton = false;
                }

                if ((KeyManager.New_Input_Mode == false && GamePad_Manager.GetAxis(CAxis.LX, 0) >= 0.4f) || (KeyManager.New_Input_Mode == true && joystick.x >= 0.4f))   // RIGHT
                {
                    if (RightButton == false)
                    {
                        Right();
                    }
                    RightButton = true;
                }
                else
                {
                    RightButton = false;
                }

                if ((KeyManager.New_Input_Mode == false && GamePad_Manager.GetAxis(CAxis.LX, 0) <= -0.4f) || (KeyManager.New_Input_Mode == true && joystick.x <= -0.4f))   // LEFT
                {
                    if (LeftButton == false)
                    {
                        Left();
                    }
                    LeftButton = true;
                }
                else
                {
                    LeftButton = false;
                }
            }
            // New, Новый Код gamepad ################################################# #################################################

            if (Input.GetKeyDown(KeyManager.ForwMovKey))
            {
                // Movement keys work in both input modes.
                Up();
            }

            if (Input.GetKeyDown(KeyManager.BackMovKey))
            {
                Down();
            }

            if (Input.GetKeyDown(KeyManager.LeftMovKey))
            {
                Left();
            }

            if (Input.GetKeyDown(KeyManager.RightMovKey))
            {
                Right();
            }
        }
        else
        {
            // Keeps the ticking sound silent whenever the timer is paused or hidden.
            ProgressSound.mute = true;
        }
    }

    /// <summary>
    /// Skips the win sound and the round checks that EnterCode performs.
    /// </summary>
    public void WinFast()
    {
        Target_Puzzle.SendMessage("AlianPuzzle_Done");
        StartCoroutine(Win());
    }
}
