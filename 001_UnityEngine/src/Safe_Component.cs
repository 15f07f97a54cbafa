/*
 * Runs a dial lock: the dial turns in Gradus-degree steps while CodeFact tracks the current digit
 * from 0 to 9. Each confirm stores that digit into the next Code slot and compares the whole of
 * Code with CodeRef. Turning and confirming come either from Update, which reads keyboard, mouse
 * or gamepad depending on the KeyManager switches, or from the public Rotate_Set and Rotate_Set2.
 * All of these end in Rot_Plus or Rot_Minus for turning, and in Act and then CheckCode for
 * confirming. A match opens the safe and returns control through TakeItem after half a second,
 * while four entries without a match wipe the slots. ActBool, Win and RestartPause are shared
 * flags that hold off parts of the input while a confirm, the opening or a reset is in progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class Safe_Component : MonoBehaviour
{
    public bool CanAction;

    /// <summary>
    /// Degrees turned per digit; 36 × 10 digits makes one full turn, so the dial angle stays in
    /// step with CodeFact.
    /// </summary>
    public float Gradus = 36f;

    public bool RightBut;
    public bool LeftBut;
    /// <summary>
    /// UseButtonUpState is true while the gamepad use button is up. A confirm fires on the frame it
    /// turns true again, which means on release and not on press.
    /// </summary>
    private bool UseButtonState;
    public bool UseButtonUpState;

    /// <summary>
    /// CodeFact is the digit the dial currently shows (0–9). CodeID is the Code slot the next
    /// confirm writes into.
    /// </summary>
    public int CodeFact;
    public int CodeID;
    public int[] Code;
    public int[] CodeRef;

    public float X_Input;

    public TakeItem Take_Item;

    public Transform Rotat;
    public Transform RotatFin;

    private Vector3 RotatCash;
    /// <summary>
    /// Slow-input accumulator for Rotate_Set2. It resets to 0 on every step and whenever the input
    /// is inside the dead zone.
    /// </summary>
    private float RotatScore;

    public bool RotatAct;
    public bool ActBool;

    public bool Push;

    public bool Win;

    public bool RestartPause;


    public AudioSource Sound_Rotate;
    public AudioSource Sound_Act;
    public AudioSource Sound_Open;
    public AudioClip[] Sound_Act_Clip;
    private int Sound_Act_Clip_ID;



    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;    // подключаем
    void Start()
    {
        if (InputManager.Instance != null)  controlsNew = InputManager.Instance.controlsNew; // назначаем
    }


    void Update()
    {
        // All input is ignored while the menu is open, after a win, and during the half-second
        // reset pause started by ClearPoints.
        if (Take_Item && !Take_Item.Player_Controller.Menu_Script.Menu_On/*Входим лишь тогда когда Меню выключено*/ && !Win && !RestartPause)
        {
            if (!Take_Item.KeyManager.NewGamepadInput) // если переключатель в положении "просто инпут" то работают все кнопки в просто инпуте
            {
                //ВХОД ___
                if ((Input.GetButtonDown(Take_Item.KeyManager.Enter) || Input.GetKeyDown(Take_Item.KeyManager.EnterKey) || Input.GetKeyDown(Take_Item.KeyManager.LeftMouse)) && !ActBool)
                {
                    StartCoroutine(Act());
                }
            }
            else // если переключатель в положении "комбо инпут" то работают все кнопки в комбо инпуте
            {
                //ВХОД ___
                if (CanAction)
                {
                    // Key-up on EnterKey is used here, so a held key confirms only once, when it
                    // is released.
                    if (Input.GetKeyUp(Take_Item.KeyManager.EnterKey) || Input.GetKeyDown(Take_Item.KeyManager.LeftMouse))
                        if (!ActBool && Check_MenuPause()) StartCoroutine(Act());
                    // The condition is true when the use button is not pressed. The confirm
                    // therefore fires on the first frame after a press ends, and the latch stops
                    // it repeating on later frames.
                    if ((!Take_Item.KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(Take_Item.KeyManager.GP_UseButton, PlayerIndex.One)) || Take_Item.KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerUse.IsPressed())
                    {
                        if (!UseButtonUpState && !ActBool && Check_MenuPause()) StartCoroutine(Act());
                        UseButtonUpState = true;
                    }
                    else UseButtonUpState = false;
                }


                // The stick value is read only in New_Input_Mode; in the other mode the stick is
                // read through GamePad_Manager.GetAxis.
                Vector2 LeftStick_Mov = Vector2.zero; if (Take_Item.KeyManager.New_Input_Mode) LeftStick_Mov = controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>();
                //КНОПКА ВПРАВО
                if ((!Take_Item.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.4F) || (Take_Item.KeyManager.New_Input_Mode && LeftStick_Mov.x >= 0.4F))
                {
                    // Edge latch: holding the stick past 0.4 turns the dial one step, and the next
                    // step needs the stick to drop back below 0.4 first.
                    if (!RightBut) Rot_Plus();
                    RightBut = true;
                }
                else
                {
                    RightBut = false;
                }
                //КНОПКА ВЛЕВО 
                if ((!Take_Item.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.4F) || (Take_Item.KeyManager.New_Input_Mode && LeftStick_Mov.x <= -0.4F))
                {
                    if (!LeftBut) Rot_Minus();
                    LeftBut = true;
                }
                else
                {
                    LeftBut = false;
                }
                if (Input.GetKeyDown(Take_Item.KeyManager.RightMovKey)) Rot_Plus();
                if (Input.GetKeyDown(Take_Item.KeyManager.LeftMovKey)) Rot_Minus();
            }
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so the index is 0–3 and
    /// Sound_Act_Clip needs at least four clips.
    /// </summary>
    private IEnumerator Act()
    {
        // Выбираем случайный звук и запускаем его
        Sound_Act_Clip_ID = Random.Range(0, 4);
        Sound_Act.clip = Sound_Act_Clip[Sound_Act_Clip_ID];
        Sound_Act.pitch = Random.Range(0.8F, 1F);
        Sound_Act.Play();


        // ActBool blocks new confirms and Rotate_Set2 for 0.3 s, so one press cannot register two
        // digits.
        ActBool = true;
        CheckCode();
        yield return new WaitForSeconds(0.3F);
        ActBool = false;
    }

    private IEnumerator WinFunc()
    {
        // Win is set before the first yield. StartCoroutine runs this part at once, so CheckCode
        // sees Win already true right after starting the coroutine.
        Win = true;
        yield return new WaitForSeconds(0.5F);
        Take_Item.Safe_OFF_FromSafe();
    }

    /// <summary>
    /// Resets the confirm input when the safe is entered. CanAction keeps Update from reading
    /// confirms for 0.1 s, and setting the latch to "up" stops a release from counting unless a new
    /// press is seen first.
    /// </summary>
    public void OnFunc()
    {
        CanAction = false;
        UseButtonUpState = true;
        StartCoroutine(OnFunc_Corut());
    }

    private IEnumerator OnFunc_Corut()
    {
        yield return new WaitForSeconds(0.1F);
        CanAction = true;
    }


    /// <summary>
    /// Hides all five indicators and restarts entry at slot 0. The Code values themselves are left
    /// as they are.
    /// </summary>
    public void ResetPoints()
    {
        Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[0].SetActive(false);
        Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[1].SetActive(false);
        Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[2].SetActive(false);
        Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[3].SetActive(false);
        Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[4].SetActive(false);
        CodeID = 0;
    }

    private IEnumerator ClearPoints()
    {
        // RestartPause stops Update from reading input while the wrong-code indicators stay lit
        // for 0.5 s.
        RestartPause = true;

        yield return new WaitForSeconds(0.5F);
        Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[0].SetActive(false);
        Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[1].SetActive(false);
        Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[2].SetActive(false);
        Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[3].SetActive(false);
        Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[4].SetActive(false);

        RestartPause = false;
    }


    public void CheckCode()
    {
        // Write the current digit, then compare every slot. CodeRef must be at least as long as
        // Code.
        Code[CodeID] = CodeFact;
        bool CodeYes = true;
        for (int i = 0; i < Code.Length; i++)
        {
            if (Code[i] != CodeRef[i])
            {
                CodeYes = false;
            }
        }

        if (CodeYes)
        {
            Take_Item.ActionGO[0].GetComponent<Animator>().SetTrigger("Open");
            Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[3].SetActive(true);
            Sound_Open.Play();
            Take_Item.On_State = 8;
            // WinFunc sets Win at once, so on a match the indicator and slot-advance block below
            // is skipped.
            StartCoroutine(WinFunc());
        }
        if (!CodeYes) Take_Item.ActionGO[0].GetComponent<Animator>().SetTrigger("Act");

        if (!Win)
        {
            Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[CodeID].SetActive(true);
            Take_Item.Do_Controller.Player_Controller.SafeBlock_Points[4].SetActive(true);

            CodeID++;
            // After the fourth entry without a match, the slots are refilled with -1. No dial
            // digit equals -1, so a stale slot can never complete a match. For example, with
            // CodeRef 3,7,1,6, the entries 3,7,1,5 light points 0–3 and then reset.
            if (CodeID >= 4)
            {
                StartCoroutine(ClearPoints());
                Code[0] = -1;
                Code[1] = -1;
                Code[2] = -1;
                Code[3] = -1;
                CodeID = 0;
            }
        }
    }


    /// <summary>
    /// Opens the safe without the code check, without Win and without WinFunc's hand-back.
    /// </summary>
    public void Open()
    {
        Take_Item.ActionGO[0].GetComponent<Animator>().SetTrigger("Open");
        Take_Item.On_State = 8;
    }


    public void Rot_Plus()
    {
        RotatCash = Rotat.localEulerAngles;
        RotatCash.z += Gradus;
        Rotat.localEulerAngles = RotatCash;
        RotatScore = 0;
        Rot_Stab();

        // Wraps within 0–9: a step up from 9 gives 0.
        CodeFact++;
        if (CodeFact >= 10)
        {
            CodeFact = 0;
        }

        // Steps up play at normal pitch and steps down at 0.85, so the two directions sound
        // different.
        Sound_Rotate.pitch = 1;
        Sound_Rotate.Play();
    }

    public void Rot_Minus()
    {
        RotatCash = Rotat.localEulerAngles;
        RotatCash.z -= Gradus;
        Rotat.localEulerAngles = RotatCash;
        RotatScore = 0;
        Rot_Stab();

        CodeFact--;
        // Wraps within 0–9: a step down from 0 gives 9.
        if (CodeFact <= -1)
        {
            CodeFact = 9;
        }

        Sound_Rotate.pitch = 0.85F;
        Sound_Rotate.Play();
    }

    public bool Check_MenuPause()
    {
        if (Take_Item && Take_Item.KeyManager && Take_Item.KeyManager.Menu_Script && !Take_Item.KeyManager.Menu_Script.Menu_On/*Входим лишь тогда когда Меню выключено*/ && !Take_Item.KeyManager.Menu_Script.PauseAct && Take_Item.Player_Controller && !Take_Item.Player_Controller.InventarController.InventarOn/*на паузу не становится если на экране инвентарь*/) return true; else return false;
    }

    /// <summary>
    /// Snaps the dial z angle to exactly 0 or 90 when it lands within the listed band, which
    /// removes small float drift that repeated ±Gradus steps can leave.
    /// </summary>
    public void Rot_Stab()
    {
        if (Rotat.localEulerAngles.z >= -2F && Rotat.localEulerAngles.z <= 2F)
        {
            RotatCash = Rotat.localEulerAngles;
            RotatCash.z = 0;
            Rotat.localEulerAngles = RotatCash;
        }

        if (Rotat.localEulerAngles.z >= 89F && Rotat.localEulerAngles.z <= 91F)
        {
            RotatCash = Rotat.localEulerAngles;
            RotatCash.z = 90F;
            Rotat.localEulerAngles = RotatCash;
        }
    }

    /// <summary>
    /// Drag-style turning. A strong move (|X| ≥ 2) steps once and must come back inside ±0.5 before
    /// it can step again. A weaker move builds up RotatScore by X × 0.01 per call: X = 1 on each
    /// call reaches 1 after 100 calls and gives one step, which resets the score.
    /// </summary>
    public void Rotate_Set2(float X, float Y)
    {
        if (!ActBool && !Win)
        {
            X_Input = X;
            RotatScore = RotatScore + X * 0.01F;

            if (X >= -0.5F && X <= 0.5F)
            {
                RotatScore = 0;
                Push = false;
            }
            if (X >= 2F && !Push)
            {
                Rot_Plus();
                Push = true;
            }
            if (X <= -2F && !Push)
            {
                Rot_Minus();
                Push = true;
            }

            if (RotatScore >= 1F)
            {
                Rot_Plus();
            }
            if (RotatScore <= -1F)
            {
                Rot_Minus();
            }
            Rot_Stab();

        }
    }

    /// <summary>
    /// Flick-style turning with hysteresis. Moving past ±0.5 steps once and sets RotatAct, and
    /// another step needs X to return within ±0.1 first. Unlike Rotate_Set2, ActBool is not checked
    /// here.
    /// </summary>
    public void Rotate_Set(float X, float Y)
    {
        if (X >= 0.46F || X <= -0.46F)
        {
            if (!Win && !RotatAct)
            {
                if (X >= 0.5F) Rot_Plus();
                if (X <= -0.5F) Rot_Minus();
                Rot_Stab();

                RotatAct = true;
            }
        }
        if (X >= -0.1F && X <= 0.1F)
        {
            RotatAct = false;
        }
    }

}
