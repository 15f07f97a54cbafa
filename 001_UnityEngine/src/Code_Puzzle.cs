/*
 * Runs a three-digit code lock on a 3x3 grid of cells numbered 0 to 8, where Hor is the row and
 * Vert the column, so GlowID stays equal to Hor * 3 + Vert. Update turns stick tilts, movement
 * keys and the use or enter input into Up, Down, Left, Right and EnterFunc calls, each of which
 * moves the Glow marker over CodeList or records a digit. After three digits EnterFunc compares
 * CodeFact with CodeRef and starts either Win, which hands over to ToolAction_Comp, or
 * Control_Pause, which resets the entry and returns control. Control gates all input, and Default
 * resets the slots, cursor and Code_ID to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Code_Puzzle : MonoBehaviour
{
    [HeaderAttribute("New_Input  ________________________________________________________")]


    private New_Input controlsNew;

    /// <summary>
    /// Unity calls this after Awake each time the component becomes enabled, so each opening of the
    /// lock starts from an empty entry with the cursor on cell 0 and input allowed.
    /// </summary>
    void OnEnable()
    {
        Default();

        Control = true;
    }

    private void Awake()
    {
        // instance
        if (InputManager.Instance != null)
        {
            // If no InputManager exists, controlsNew stays null. Update then skips reading the
            // new input actions.
            controlsNew = InputManager.Instance.controlsNew;
        }
    }
    /// <summary>
    /// Puts the cursor back on cell 0 and clears the three shown digits; Code_ID at 0 lets
    /// EnterFunc fill slot 0 again. Win and Control_Pause call it half a second after the third
    /// digit, which is what reopens entry.
    /// </summary>
    public void Default()
    {
        Hor = 0;
        Vert = 0;

        GlowID = 0;
        GlowTransform();

        Code[0].sprite = null;
        Code[1].sprite = null;
        Code[2].sprite = null;

        CodeText[0].text = "";
        CodeText[1].text = "";
        CodeText[2].text = "";

        Code_ID = 0;
    }
    public bool SetCodeStart = true;

    /// <summary>
    /// Input is read only while KeyManager is set and Control is true. Each stick direction is
    /// edge-triggered: a move fires once when the axis first passes 0.4 in magnitude, and the
    /// matching flag blocks repeats until the stick drops back under it. With New_Input_Mode the
    /// MenuSelect vector replaces the GamePad_Manager axes; keyboard keys are read in both modes.
    /// </summary>
    void Update()
    {
        if (KeyManager && Control)
        {
            Vector2 moveControllerNew = Vector2.zero;
            if (KeyManager.New_Input_Mode && controlsNew != null)
            {
                moveControllerNew = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
            }

            // Positive RY or y moves up, which lowers Hor by one row.
            if (((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One) >= 0.4f) || (KeyManager.New_Input_Mode && moveControllerNew.y >= 0.4f)))
            {
                if (!UpButton)
                {
                    Up();
                }

                UpButton = true;
            }
            else
            {
                UpButton = false;

            }
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One) <= -0.4f) || (KeyManager.New_Input_Mode && moveControllerNew.y <= -0.4f))
            {
                if (!DownButton)
                {
                    Down();
                }

                DownButton = true;
            }
            else
            {
                DownButton = false;
            }
            // Horizontal tilt maps to columns: right raises Vert, left lowers it.
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One) >= 0.4f) || (KeyManager.New_Input_Mode && moveControllerNew.x >= 0.4f))
            {
                if (!RightButton)
                {
                    Right();
                }

                RightButton = true;
            }
            else
            {
                RightButton = false;
            }
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One) <= -0.4f) || (KeyManager.New_Input_Mode && moveControllerNew.x <= -0.4f))
            {
                if (!LeftButton)
                {
                    Left();
                }

                LeftButton = true;
            }
            else
            {
                LeftButton = false;
            }
            // GetKeyDown is true for one frame per press, so keyboard moves need no flag.
            if (Input.GetKeyDown(KeyManager.ForwMovKey))
            {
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
            // Enter confirms on release rather than on press.
            if (Input.GetKeyUp(KeyManager.EnterKey))
            {
                EnterFunc();
            }
            // The use button is edge-triggered through UseButtonState, so holding it enters only
            // one digit.
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))
            {
                if (!UseButtonState)
                {
                    EnterFunc();
                }
                UseButtonState = true;
            }
            else
            {
                UseButtonState = false;
            }
        }

    }
    /// <summary>
    /// Moves one row up with wrap-around. Subtracting 3 keeps the column; when the result leaves
    /// the grid it becomes the bottom cell of the same column, e.g. from cell 1 Hor becomes 2 and
    /// GlowID -2, which the Vert == 1 check turns into 7.
    /// </summary>
    public void Up()
    {
        Hor--;
        if (Hor <= -1)
        {
            Hor = 2;
        }
        GlowID -= 3;
        if (Vert == 0 && GlowID <= -1)
        {
            GlowID = 6;
        }
        if (Vert == 1 && GlowID <= 0)
        {
            GlowID = 7;
        }
        if (Vert == 2 && GlowID <= 1)
        {
            GlowID = 8;
        }


        Sound_Select_Play();
        GlowTransform();
    }
    /// <summary>
    /// Moves one row down; adding 3 past the bottom wraps to the top cell of the column, e.g. cell
    /// 6 gives 9 and then 0.
    /// </summary>
    public void Down()
    {
        Hor++;
        if (Hor >= 3)
        {
            Hor = 0;
        }
        GlowID += 3;
        if (Vert == 0 && GlowID >= 7)
        {
            GlowID = 0;
        }
        if (Vert == 1 && GlowID >= 8)
        {
            GlowID = 1;
        }
        if (Vert == 2 && GlowID >= 9)
        {
            GlowID = 2;
        }
        Sound_Select_Play();
        GlowTransform();
    }
    /// <summary>
    /// Moves one column left; stepping off a row's left edge wraps to that row's last cell, e.g.
    /// from cell 3 GlowID drops to 2 and the Hor == 1 check sets it to 5.
    /// </summary>
    public void Left()
    {
        Vert--;
        if (Vert <= -1)
        {
            Vert = 2;
        }
        GlowID--;
        if (Hor == 0 && GlowID <= -1)
        {
            GlowID = 2;
        }
        if (Hor == 1 && GlowID <= 2)
        {
            GlowID = 5;
        }
        if (Hor == 2 && GlowID <= 5)
        {
            GlowID = 8;
        }



        Sound_Select_Play();
        GlowTransform();
    }
    /// <summary>
    /// Moves one column right; past the row's end it wraps to the row's first cell, e.g. cell 8
    /// gives 9 and then 6.
    /// </summary>
    public void Right()
    {
        Vert++;
        if (Vert >= 3)
        {
            Vert = 0;
        }
        GlowID++;
        if (Hor == 0 && GlowID >= 3)
        {
            GlowID = 0;
        }
        if (Hor == 1 && GlowID >= 6)
        {
            GlowID = 3;
        }
        if (Hor == 2 && GlowID >= 9)
        {
            GlowID = 6;
        }


        Sound_Select_Play();
        GlowTransform();
    }
    /// <summary>
    /// CodeList needs at least nine transforms, one per cell, indexed by GlowID.
    /// </summary>
    public void GlowTransform()
    {
        Glow.position = CodeList[GlowID].position;
    }
    /// <summary>
    /// True only when KeyManager and its Menu_Script exist and the menu is neither open nor paused;
    /// digits are not taken otherwise.
    /// </summary>
    public bool Check_MenuPause()
    {
        return (KeyManager && KeyManager.Menu_Script && !KeyManager.Menu_Script.Menu_On && !KeyManager.Menu_Script.PauseAct);
    }
    /// <summary>
    /// Stores the highlighted cell number as the next digit, shows its sprite and number in that
    /// slot, and after the third digit checks the whole code against CodeRef. Code_ID &lt;= 2
    /// blocks a fourth digit until Default sets Code_ID back to 0.
    /// </summary>
    public void EnterFunc()
    {
        if (Check_MenuPause() && Code_ID <= 2)
        {
            CodeFact[Code_ID] = GlowID;
            Code[Code_ID].sprite = CodeList_Sprite[GlowID];

            CodeText[Code_ID].text = "" + GlowID;

            Code_ID++;


            Sound_Enter.Play();

            // Code_Event_Var picks the check: 0 compares digits only, 1 also requires KodeGO to be
            // active and otherwise fails even with the right digits.
            if (Code_ID >= 3)
            {
                if (Code_Event_Var == 0)
                {
                    if (CodeFact[0] == CodeRef[0] && CodeFact[1] == CodeRef[1] && CodeFact[2] == CodeRef[2])
                    {
                        
                        Sound_Done.Play();
                        StartCoroutine(Win());
                    }
                    else
                    {
                        Sound_Fail.Play();
                        StartCoroutine(Control_Pause());
                    }
                }
                if (Code_Event_Var == 1)
                {
                    if(!KodeGO.activeSelf)
                    {
                        Sound_Fail.Play();
                        StartCoroutine(Control_Pause());
                    }
                    if (KodeGO.activeSelf)
                    {
                        if (CodeFact[0] == CodeRef[0] && CodeFact[1] == CodeRef[1] && CodeFact[2] == CodeRef[2])
                        {
                            
                            Sound_Done.Play();
                            // Only this variant also calls City_Time(2) on the cutscene controller
                            // before the win sequence.
                            ToolAction_Comp.Player_Controller.CutSceneController.City_Time(2);
                            StartCoroutine(Win());
                        }
                        else
                        {
                            Sound_Fail.Play();
                            StartCoroutine(Control_Pause());
                        }
                    }
                }

            }
        }
    }
    public void Sound_Select_Play()
    {
        Sound_Select.Play();
    }
    public bool UseButtonState = false;
    /// <summary>
    /// Gates Update; Win and Control_Pause clear it, and only Control_Pause and OnEnable set it
    /// back.
    /// </summary>
    public bool Control;

    /// <summary>
    /// Per-direction flags for edge-triggered stick input, each holding whether that direction was
    /// past 0.4 on the previous checked frame.
    /// </summary>
    private bool UpButton = false;
    private bool DownButton = false;
    private bool LeftButton = false;
    private bool RightButton = false;

    /// <summary>
    /// Input stays off after a win until OnEnable runs again; ActionGO[3] is shown while the entry
    /// is cleared at 0.5 s, and ToolAction_Comp's win and fast-off calls run at one second.
    /// </summary>
    IEnumerator Win()
    {
        Control = false;
        yield return new WaitForSeconds(0.5f);
        ToolAction_Comp.ActionGO[3].SetActive(true);
        Default();
        yield return new WaitForSeconds(0.5f);

        ToolAction_Comp.Code_Locker_Win();
        ToolAction_Comp.Code_Locker_Off_Fast();

        ToolAction_Comp.ActionGO[3].SetActive(false);

    }
    /// <summary>
    /// Locks input, clears the entry after 0.5 s with ActionGO[2] shown, then hides it and returns
    /// control one second after the failed code.
    /// </summary>
    IEnumerator Control_Pause()
    {
        Control = false;
        yield return new WaitForSeconds(0.5f);
        ToolAction_Comp.ActionGO[2].SetActive(true);
        Default();
        yield return new WaitForSeconds(0.5f);
        ToolAction_Comp.ActionGO[2].SetActive(false);
        Control = true;

    }
    public Key_Manager KeyManager;

    /// <summary>
    /// Index of the next digit slot, 0 to 3; 3 means the code is complete.
    /// </summary>
    public int Code_ID;

    /// <summary>
    /// Highlighted cell, 0 to 8; it is also the digit entered and the index into CodeList and
    /// CodeList_Sprite.
    /// </summary>
    public int GlowID;

    /// <summary>
    /// Column of the cursor, 0 to 2.
    /// </summary>
    public int Vert;

    /// <summary>
    /// Row of the cursor, 0 to 2.
    /// </summary>
    public int Hor;

    public Transform Glow;

    public Transform[] CodeList;

    public Sprite[] CodeList_Sprite;
    public SpriteRenderer[] Code;

    public TextMesh[] CodeText;

    /// <summary>
    /// Expected three digits; CodeFact receives the entered ones, so both need at least three
    /// elements.
    /// </summary>
    public int[] CodeRef;
    public int[] CodeFact;

    public ToolAction ToolAction_Comp;

    public AudioSource Sound_Select;
    public AudioSource Sound_Enter;
    public AudioSource Sound_Done;
    public AudioSource Sound_Fail;


    public int Code_Event_Var;

    public GameObject KodeGO;
}
