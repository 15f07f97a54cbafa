/*
 * Runs a rotation puzzle made of three bodies and a platform. The cursor BodyID picks a body (0 to
 * 2) or the platform (3). The action turns the selected body one 45° step forward and its paired
 * body one step back, or turns the platform 90°. Discrete positions live in Bodyes_Rot_Code and
 * Platforma_Rot_Code, while Update animates the angles through LerpBody or LerpPlatforma while
 * PauseSet holds Pause. PauseSet then snaps the angles and calls Check_Win, which needs every code
 * at 0. Input is read only while Control is set, which On enables after 0.3 s and Off or a win
 * clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cascade_MetallMan_Puzzle : MonoBehaviour
{
    /// <summary>
    /// True while the gamepad use button is up. An action fires on the change from held to
    /// released.
    /// </summary>
    public bool UseButtonUpState;

    public bool UseButtonState;

    public bool RightButton;

    public bool UpButton;

    public bool DownButton;

    public bool LeftButton;

    /// <summary>
    /// Enables the gamepad release check. It is set alongside Control in OnTimer.
    /// </summary>
    public bool CanGamepad = false;

    public Key_Manager KeyManager;

    public CutScene_Controller CutScene_ContComp;

    public bool Control = false;

    /// <summary>
    /// Selects the starting layout in Start. It also lets body 1 turn as a paired body, which
    /// LerpBody and Second_Act otherwise skip.
    /// </summary>
    public bool Hard = false;

    public int BodyID = 0;
    /// <summary>
    /// Body turned backward along with BodyID. Second_Act_ID sets the pairing 0 → 2, 1 → 0, 2 → 1.
    /// </summary>
    public int BodyID_Second = 2;

    public Transform[] Bodyes;

    /// <summary>
    /// Indexed by BodyID, so it needs four entries including the platform button.
    /// </summary>
    public Transform[] BodyButtonTr;
    public Transform BodyButtonGlow;

    /// <summary>
    /// Bodyes_Rot holds target angles and Bodyes_Rot2 the animated angles that LerpBody moves
    /// toward them.
    /// </summary>
    public float[] Bodyes_Rot;
    public float[] Bodyes_Rot2;

    /// <summary>
    /// Each body's position in 45° steps, from 0 to 7.
    /// </summary>
    public int[] Bodyes_Rot_Code;

    private Vector3 Bodyes_Rot_Cash;
    private Vector3 Bodyes_Rot_Cash_Second;

    /// <summary>
    /// Set while a turn animates. It blocks input and enables the lerps in Update.
    /// </summary>
    public bool Pause = false;

    public Transform MainPlatforma;
    private Vector3 MainPlatforma_Cash;
    private float MainPlatforma_Rot;
    private float MainPlatforma_Rot2;
    /// <summary>
    /// Platform position in 90° steps, from 0 to 3.
    /// </summary>
    public int Platforma_Rot_Code;

    public bool Win = false;

    public AudioSource SoundClick;

    public AudioSource SoundButton;

    public AudioSource SoundButtonSelect;

    public AudioSource SoundRotation;

    public AudioSource SoundRotationPlat;


    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;

    // Запуск и назначение клавиш
    void Start()
    {
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }


        if (!Hard)
        {
            Start_Default();
        }

        if (Hard)
        {
            Start_Default_Hard();
        }
    }

    public void On()
    {
        BodyButtonGlow.gameObject.SetActive(true);
        StartCoroutine(OnTimer());
    }
    /// <summary>
    /// Marks the use button as already released, so turning control on does not itself count as a
    /// release.
    /// </summary>
    IEnumerator OnTimer()
    {
        yield return new WaitForSeconds(0.3f);
        Control = true;
        UseButtonUpState = true;
        CanGamepad = true;
    }

    public void Off()
    {
        BodyButtonGlow.gameObject.SetActive(false);
        Control = false;
        CanGamepad = false;
    }

    /// <summary>
    /// Codes match angles as angle / 45 mod 8: -90 is 270 → 6, 225 → 5, 180 → 4, and the platform's
    /// -180 is 180 → 2. Target, animated angle and transform are written together so nothing
    /// animates at start.
    /// </summary>
    private void Start_Default()
    {
        Bodyes_Rot_Code[0] = 6;
        Bodyes_Rot_Code[1] = 5;
        Bodyes_Rot_Code[2] = 4;
        Platforma_Rot_Code = 2;

        Bodyes_Rot[0] = -90f;
        Bodyes_Rot[1] = 225f;
        Bodyes_Rot[2] = 180f;

        Bodyes_Rot2[0] = -90f;
        Bodyes_Rot2[1] = 225f;
        Bodyes_Rot2[2] = 180f;

        Bodyes[0].localEulerAngles = new Vector3(0, -90f, 0);
        Bodyes[1].localEulerAngles = new Vector3(0, 225f, 0);
        Bodyes[2].localEulerAngles = new Vector3(0, 180f, 0);

        MainPlatforma_Rot = -180f;
        MainPlatforma_Rot2 = -180f;
        MainPlatforma.localEulerAngles = new Vector3(0, -180f, 0);
    }

    /// <summary>
    /// Same mapping for the hard layout: -135 → 5, -90 → 6, 225 → 5, and platform 90 → 1.
    /// </summary>
    private void Start_Default_Hard()
    {
        Bodyes_Rot_Code[0] = 5;
        Bodyes_Rot_Code[1] = 6;
        Bodyes_Rot_Code[2] = 5;
        Platforma_Rot_Code = 1;

        Bodyes_Rot[0] = -135f;
        Bodyes_Rot[1] = -90f;
        Bodyes_Rot[2] = 225f;

        Bodyes_Rot2[0] = -135f;
        Bodyes_Rot2[1] = -90f;
        Bodyes_Rot2[2] = 225f;

        Bodyes[0].localEulerAngles = new Vector3(0, -135f, 0);
        Bodyes[1].localEulerAngles = new Vector3(0, -90f, 0);
        Bodyes[2].localEulerAngles = new Vector3(0, 225f, 0);

        MainPlatforma_Rot = 90f;
        MainPlatforma_Rot2 = 90f;
        MainPlatforma.localEulerAngles = new Vector3(0, 90f, 0);
    }

    /// <summary>
    /// After 0.1 s, Pause makes Update animate and ignore input for Timer seconds. Callers pass 0.4
    /// for a body, which needs 0.3 s for 45° at 150°/s, and 0.7 for the platform, which needs about
    /// 0.39 s for 90° at 230°/s.
    /// </summary>
    IEnumerator PauseSet(float Timer)
    {
        yield return new WaitForSeconds(0.1f);
        Pause = true;
        yield return new WaitForSeconds(Timer);

        // A body at code 0 is set exactly to 0 so its target and animated angle restart from zero.
        if (BodyID != 3 && Bodyes_Rot_Code[BodyID] == 0)
        {
            Bodyes_Rot_Cash.y = 0;
            Bodyes[BodyID].localEulerAngles = new Vector3(0, 0, 0);
            Bodyes_Rot[BodyID] = 0;
            Bodyes_Rot2[BodyID] = 0;
        }

        if (BodyID != 3 && Bodyes_Rot_Code[BodyID_Second] == 0)
        {
            Bodyes_Rot_Cash_Second.y = 0;
            Bodyes[BodyID_Second].localEulerAngles = new Vector3(0, 0, 0);
            Bodyes_Rot[BodyID_Second] = 0;
            Bodyes_Rot2[BodyID_Second] = 0;
        }

        // The platform is always snapped to code × 90. This folds the ever-growing
        // MainPlatforma_Rot back: after code 3 → 0 the target of 360 becomes 0.
        if (Platforma_Rot_Code == 0)
        {
            MainPlatforma_Cash.y = 0;
            MainPlatforma.localEulerAngles = new Vector3(0, 0, 0);
            MainPlatforma_Rot = 0;
            MainPlatforma_Rot2 = 0;
        }

        if (Platforma_Rot_Code == 1)
        {
            MainPlatforma_Cash.y = 90f;
            MainPlatforma.localEulerAngles = new Vector3(0, 90f, 0);
            MainPlatforma_Rot = 90f;
            MainPlatforma_Rot2 = 90f;
        }

        if (Platforma_Rot_Code == 2)
        {
            MainPlatforma_Cash.y = 180f;
            MainPlatforma.localEulerAngles = new Vector3(0, 180f, 0);
            MainPlatforma_Rot = 180f;
            MainPlatforma_Rot2 = 180f;
        }

        if (Platforma_Rot_Code == 3)
        {
            MainPlatforma_Cash.y = 270f;
            MainPlatforma.localEulerAngles = new Vector3(0, 270f, 0);
            MainPlatforma_Rot = 270f;
            MainPlatforma_Rot2 = 270f;
        }

        if (BodyID == 3)
        {
            SoundClick.Play();
        }

        Pause = false;
        // Win is checked only after the animation ends.
        Check_Win();
    }
    // Update is called once per frame
    void Update()
    {
        if (Control == true)
        {
            // While Pause is set, input is ignored but the lerps below keep running.
            if (Pause == false)
            {
                if (Input.GetKeyDown(KeyManager.LeftMovKey))
                {
                    Left();
                }

                if (Input.GetKeyDown(KeyManager.RightMovKey))
                {
                    Right();
                }

                if (Input.GetKeyDown(KeyManager.ForwMovKey))
                {
                    Up();
                }

                if (Input.GetKeyDown(KeyManager.BackMovKey))
                {
                    Down();
                }

                if (KeyManager.NewGamepadInput == false)
                {
                    // Legacy input acts on release and calls Act directly, without Check_MenuPause
                    // or the button sound.
                    if (Input.GetButtonUp(KeyManager.Enter) || Input.GetKeyUp(KeyManager.EnterKey))
                    {
                        if (BodyID != 3)
                        {
                            Act();
                            StartCoroutine(PauseSet(0.4f));
                        }
                        if (BodyID == 3) { ActPlatforma(); StartCoroutine(PauseSet(0.7f)); }
                    }
                }

                // Новый Код GamePad ############################################# #############################################
                if (KeyManager.NewGamepadInput == true)
                {
                    if (Input.GetKeyUp(KeyManager.EnterKey))
                    {
                        ActionFunc();
                    }

                    // Без этого не работает
                    if (CanGamepad == true)
                    {
                        // The action fires on the release edge: UseButtonUpState was false while
                        // held.
                        if ((KeyManager.New_Input_Mode == false && !GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode == true && controlsNew != null && !controlsNew.PlayerActions.PlayerUse.IsPressed()))  // Клавиша отпущена
                        {
                            if (UseButtonUpState == false)
                            {
                                ActionFunc();
                            }
                            UseButtonUpState = true;
                        }
                        else  // Иначе нажата
                        {
                            UseButtonUpState = false;
                        }
                    }

                    // Джойстик
                    Vector2 joystick = Vector2.zero;
                    // Stays zero in legacy mode, so only the GamePad_Manager axes count.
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

                    if ((KeyManager.New_Input_Mode == false && GamePad_Manager.GetAxis(CAxis.LX, 0) <= -0.4f)  || (KeyManager.New_Input_Mode == true && joystick.x <= -0.4f))   // LEFT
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
                // Новый Код GamePad ############################################# #############################################



            }

            // Animation runs only during Pause, for the body or the platform depending on BodyID.
            if (BodyID != 3 && Pause == true) { LerpBody(); }
            if (BodyID == 3 && Pause == true) { LerpPlatforma(); }
        }     // Control End
    }

    // Проверка блокировки
    public bool Check_MenuPause()
    {
        // Unlike the menu check alone, this also needs Player_Controller to exist and its
        // inventory to be closed.
        return KeyManager && KeyManager.Menu_Script && KeyManager.Menu_Script.Menu_On == false && KeyManager.Menu_Script.PauseAct == false && KeyManager.Menu_Script.Player_Controller && KeyManager.Menu_Script.Player_Controller.InventarController.InventarOn == false;
    }

    public void ActionFunc()
    {
        if (Check_MenuPause() == false) { return; }

        if (BodyID != 3)
        {
            SoundButton.Play();
            Act();
            StartCoroutine(PauseSet(0.4f));
        }
        if (BodyID == 3)
        {
            SoundButton.Play();
            ActPlatforma();
            StartCoroutine(PauseSet(0.7f));
        }
    }

    /// <summary>
    /// Advances the animated angle at 150°/s until it passes the target. The paired body moves down
    /// at the same rate, except for body 2 in normal mode, matching Second_Act.
    /// </summary>
    public void LerpBody()
    {
        if (Bodyes_Rot2[BodyID] <= Bodyes_Rot[BodyID])
        {
            Bodyes_Rot2[BodyID] += Time.deltaTime * 150f;
        }

        Bodyes_Rot_Cash = Bodyes[BodyID].localEulerAngles;
        Bodyes_Rot_Cash.y = Bodyes_Rot2[BodyID];
        Bodyes[BodyID].localEulerAngles = Bodyes_Rot_Cash;

        if (BodyID != 2 || Hard == true)
        {
            if (Bodyes_Rot2[BodyID_Second] >= Bodyes_Rot[BodyID_Second])
            {
                Bodyes_Rot2[BodyID_Second] -= Time.deltaTime * 150f;
            }

            Bodyes_Rot_Cash_Second = Bodyes[BodyID_Second].localEulerAngles;
            Bodyes_Rot_Cash_Second.y = Bodyes_Rot2[BodyID_Second];
            Bodyes[BodyID_Second].localEulerAngles = Bodyes_Rot_Cash_Second;
        }
    }

    /// <summary>
    /// Platform counterpart of LerpBody, at 230°/s.
    /// </summary>
    public void LerpPlatforma()
    {
        if (MainPlatforma_Rot2 <= MainPlatforma_Rot)
        {
            MainPlatforma_Rot2 += Time.deltaTime * 230f;
        }

        MainPlatforma_Cash = MainPlatforma.localEulerAngles;
        MainPlatforma_Cash.y = MainPlatforma_Rot2;
        MainPlatforma.localEulerAngles = MainPlatforma_Cash;
    }

    public void Act()
    {
        SoundRotation.Play();

        // The code wraps 7 → 0.
        Bodyes_Rot_Code[BodyID] += 1;

        if (Bodyes_Rot_Code[BodyID] >= 8)
        {
            Bodyes_Rot_Code[BodyID] = 0;
        }

        Bodyes_Rot[BodyID] += 45;

        // Once the target passes 360, both target and animated angle restart at 0.
        if (Bodyes_Rot[BodyID] >= 361)
        {
            Bodyes_Rot[BodyID] = 0;
            Bodyes_Rot2[BodyID] = 0;
        }

        Second_Act_ID();

        Second_Act();
    }

    /// <summary>
    /// For BodyID 3, the platform, the pairing is left unchanged.
    /// </summary>
    public void Second_Act_ID()
    {
        if (BodyID == 0)
        {
            BodyID_Second = 2;
        }

        if (BodyID == 1)
        {
            BodyID_Second = 0;
        }

        if (BodyID == 2)
        {
            BodyID_Second = 1;
        }
    }

    /// <summary>
    /// In normal mode body 1 is never turned back as a pair, so acting on body 2 turns only body 2.
    /// The code wraps -1 → 7.
    /// </summary>
    public void Second_Act()
    {
        if (BodyID_Second != 1 || Hard == true)
        {
            Bodyes_Rot_Code[BodyID_Second] -= 1;

            if (Bodyes_Rot_Code[BodyID_Second] <= -1)
            {
                Bodyes_Rot_Code[BodyID_Second] = 7;
            }

            Bodyes_Rot[BodyID_Second] -= 45;

            if (Bodyes_Rot[BodyID_Second] <= -361)
            {
                Bodyes_Rot[BodyID_Second] = 0;
                Bodyes_Rot2[BodyID_Second] = 0;
            }
        }
    }

    public void ActPlatforma()
    {
        SoundRotationPlat.Play();
        Platforma_Rot_Code += 1;

        if (Platforma_Rot_Code >= 4)
        {
            Platforma_Rot_Code = 0;
        }

        // Grows by 90 on each press. PauseSet folds it back into 0 to 270.
        MainPlatforma_Rot += 90f;
    }

    /// <summary>
    /// Left and Right cycle bodies 0 to 2 only. From the platform (3), Left gives 2 and Right gives
    /// 4, which wraps to 0.
    /// </summary>
    public void Left()
    {
        BodyID -= 1;
        if (BodyID <= -1)
        {
            BodyID = 2;
        }

        BodyTransform();
    }

    public void Right()
    {
        BodyID += 1;

        if (BodyID >= 3)
        {
            BodyID = 0;
        }

        BodyTransform();
    }

    public void Up()
    {
        // Up jumps straight to body 1 and Down to the platform.
        BodyID = 1;

        BodyTransform();
    }

    public void Down()
    {
        BodyID = 3;

        BodyTransform();
    }

    public void BodyTransform()
    {
        // The pairing is recomputed on every cursor move.
        Second_Act_ID();
        BodyButtonGlow.position = BodyButtonTr[BodyID].position;
        SoundButtonSelect.Play();
    }


    public void Check_Win()
    {
        Win = true;

        // A win needs all three body codes and the platform code at 0.
        if (Bodyes_Rot_Code[0] != 0 || Bodyes_Rot_Code[1] != 0 || Bodyes_Rot_Code[2] != 0 || Platforma_Rot_Code != 0)
        {
            Win = false;
        }

        if (Win == true)
        {
            Win_Func();
        }
    }

    public void Win_Func()
    {
        Control = false;
        Pause = false;
        CutScene_ContComp.Biblioteka_Win();
    }

    /// <summary>
    /// Sets every part to the solved state but calls neither Check_Win nor Win_Func.
    /// </summary>
    public void FastWin()
    {
        Bodyes_Rot_Code[0] = 0;
        Bodyes_Rot_Code[1] = 0;
        Bodyes_Rot_Code[2] = 0;
        Platforma_Rot_Code = 0;

        Bodyes_Rot[0] = 0;
        Bodyes_Rot[1] = 0;
        Bodyes_Rot[2] = 0;

        Bodyes_Rot2[0] = 0;
        Bodyes_Rot2[1] = 0;
        Bodyes_Rot2[2] = 0;

        Bodyes[0].localEulerAngles = new Vector3(0, 0, 0);
        Bodyes[1].localEulerAngles = new Vector3(0, 0, 0);
        Bodyes[2].localEulerAngles = new Vector3(0, 0, 0);

        MainPlatforma_Rot = 0;
        MainPlatforma_Rot2 = 0;
        MainPlatforma.localEulerAngles = new Vector3(0, 0, 0);
    }
}
