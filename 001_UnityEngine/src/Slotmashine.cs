/*
 * Drives a claw-crane game. Update reads held keys or the left stick and moves two carriage
 * transforms, Root_Horiz and Root_Vert, inside fixed limits. Each move also adds sway torque to
 * LapaRigid, updates the lever Animator bools, and sets Move, which drives the looping motor
 * sound. Mouse or look input shifts a camera target inside a small box. Releasing the use button
 * or Enter ends the session through Action_Anim. Action_Anim picks one of two claw animations from
 * the zone check and hands control back to TakeItem. The Lapa* methods act on the Slot_mashine
 * reference rather than on this instance: LapaClose grabs the nearest object near TargetPoint and
 * Update pulls it in while Magnet is on. LapaHome_State drives the carriage to its limits each
 * frame until LapaOpen clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Slotmashine : MonoBehaviour
{
    /// <summary>
    /// Stick release latches: each one is true while the stick is out of one direction's zone, so
    /// the matching _Off call runs once when the stick leaves that zone.
    /// </summary>
    public bool LeftUp;
    public bool RightUp;
    public bool UpUp;
    public bool DownUp;
    public bool UseButtonUpState;

    public PlayerController Player_Controller;
    /// <summary>
    /// Target of the Lapa* methods. Sound, magnet and homing state are read and written on this
    /// instance, not on the one running the method.
    /// </summary>
    public Slotmashine Slot_mashine;
    public TakeItem Take_Item;
    public Transform Root_Horiz;
    public Transform Root_Vert;
    private Vector3 Root_Cash;

    /// <summary>
    /// Control enables reading input in Update. Control_Act and Control_Act2 gate ending the
    /// session through the use button and through Enter.
    /// </summary>
    public bool Control;
    public bool Control_Act;
    public bool Control_Act2;

    public bool Slotmashine_Session;


    public Key_Manager KeyManager;
    
    public CutScene_Controller CutScene_ContComp;

    public Rigidbody LapaRigid;
    /// <summary>
    /// Countdown that restarts at 0.1 s; nothing else reads it.
    /// </summary>
    private float RigidUpdate;

    public Transform CameraTarget;
    private Vector3 CameraTarget_Cash;

    private float Y_Mouse;
    private float X_Mouse;
    public float Y_Invert = 1F;


    [Header("RichagSetting  ________________________________________________________")]
    public Animator Richag;
    public Animator Lapa;


    /// <summary>
    /// Set by CheckZone; selects which claw animation Action_Anim triggers.
    /// </summary>
    public bool ZoneNull;

    public Transform TargetPoint;
    public bool Magnet;
    public float MagnetPower = 1F;
    public Transform FactTarget;
    public Collider[] AllTarget;
    public LayerMask Layer_Mask;
    public float[] Dist;
    public float MinDist;


    public AudioSource[] _Sound;

    /// <summary>
    /// MotorSound reads this each frame on the MainComp instance. Every _Off call sets it to 0 and
    /// every move sets it to 1.
    /// </summary>
    public int Move; // 0 -stop move motor // 1 - start move motor
    public bool MainComp;


    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;    // подключаем
    void Start()
    {
        if (InputManager.Instance != null)  controlsNew = InputManager.Instance.controlsNew; // назначаем
    }



    /// <summary>
    /// Both gates start closed, so a release of the button that started the session is ignored for
    /// the first second. The camera target is re-centred and the zone is checked before control is
    /// handed over.
    /// </summary>
    public void On_Func()
    {
        Control_Act = false;
        Control_Act2 = false;
        CameraTarget.transform.localPosition = new Vector3(0, 0, 0);
        CheckZone();
        StartCoroutine(On_Func_Corut());
    }

    private IEnumerator On_Func_Corut()
    {
        yield return new WaitForSeconds(1F);
        Control_Act = true;
        Control_Act2 = true;
    }


    public void LapaDownMotor()
    {
        Slot_mashine._Sound[3].Play();
        Slot_mashine._Sound[3].pitch = 1.1F;
    }

    public void LapaUpMotor()
    {
        Slot_mashine._Sound[3].Play();
        Slot_mashine._Sound[3].pitch = 0.9F;
    }

    public void LapaOff()
    {
        Slot_mashine._Sound[3].Stop();
        Slot_mashine._Sound[1].Stop();
    }

    /// <summary>
    /// Ends the session: it stops the motor, drops control, tells TakeItem to leave the machine,
    /// and triggers the claw animation chosen by the latest zone check.
    /// </summary>
    public void Action_Anim()
    {
        _Sound[2].Play();
        Move = 0;
        Control = false;
        Slotmashine_Session = false;
        Take_Item.SlotmashineOff_Automat();

        if (!ZoneNull)
            Lapa.SetTrigger("LapaAct");
        if (ZoneNull)
            Lapa.SetTrigger("LapaAct_ZoneNul");
    }

    /// <summary>
    /// Keeps the motor sound looping while Move is 1 and stops it when Move is 0. Checking
    /// isPlaying first avoids restarting the clip every frame.
    /// </summary>
    public void MotorSound()
    {
        if (Move == 1)
        {
            if (_Sound[1].isPlaying == false) _Sound[1].Play();
            if (_Sound[1].loop == false) _Sound[1].loop = true;
        }
        if (Move == 0)
        {
            if (_Sound[1].isPlaying == true) _Sound[1].Stop();
            if (_Sound[1].loop == true) _Sound[1].loop = false;
        }
    }

    /// <summary>
    /// Collects colliders on Layer_Mask within 0.08 of TargetPoint and picks the closest. When
    /// distances are equal, the last one in the array wins. When nothing is found, the loops do not
    /// run and FactTarget stays null, so Update moves nothing.
    /// </summary>
    public void LapaClose()
    {
        Slot_mashine.FactTarget = null;
        Slot_mashine.AllTarget = Physics.OverlapSphere(Slot_mashine.TargetPoint.transform.position, 0.08F, Slot_mashine.Layer_Mask);
        Slot_mashine.Dist = new float[Slot_mashine.AllTarget.Length];
        for (int i = 0; i < Slot_mashine.AllTarget.Length; i++)
        {
            Slot_mashine.Dist[i] = Vector3.Distance(Slot_mashine.TargetPoint.transform.position, Slot_mashine.AllTarget[i].gameObject.transform.position);
        }
        Slot_mashine.MinDist = Mathf.Min(Slot_mashine.Dist);
        for (int i = 0; i < Slot_mashine.Dist.Length; i++)
        {
            if (Slot_mashine.MinDist == Slot_mashine.Dist[i]) Slot_mashine.FactTarget = Slot_mashine.AllTarget[i].gameObject.transform;
        }


        // The pull grows in steps: 1 now, 10 after 0.5 s, and 25 after 1 s, from LapaClose_Corut.
        Slot_mashine.MagnetPower = 1F;
        Slot_mashine.Magnet = true;
        StartCoroutine(LapaClose_Corut());
    }

    private IEnumerator LapaClose_Corut()
    {
        yield return new WaitForSeconds(0.5F);
        Slot_mashine.MagnetPower = 10F;
        yield return new WaitForSeconds(0.5F);
        Slot_mashine.MagnetPower = 25F;
    }

    public void LapaCloseSound()
    {
        Slot_mashine._Sound[4].Play();
    }

    public void LapaOpenSound()
    {
        Slot_mashine._Sound[5].Play();
        Slot_mashine._Sound[6].Stop();
    }
    /// <summary>
    /// Turns the magnet off, which lets Update hand the held object back to physics. It also ends
    /// homing and stops the motor.
    /// </summary>
    public void LapaOpen()
    {
        Slot_mashine.Move = 0;
        Slot_mashine.LapaHome_State = false;
        Slot_mashine.Magnet = false;
    }

    /// <summary>
    /// Homing makes Update call Left(0) and Up(0) every frame until LapaOpen clears LapaHome_State.
    /// </summary>
    public void LapaHome()
    {
        StartCoroutine(LapaHomeCorut());
        Slot_mashine.LapaHome_State = true;
    }

    private IEnumerator LapaHomeCorut()
    {
        yield return new WaitForSeconds(1F);
    }


    public bool LapaHome_State;


    /// <summary>
    /// True only when every reference is present, the menu is closed, the game is not paused and
    /// the inventory is closed.
    /// </summary>
    public bool Check_MenuPause()
    {
        if (KeyManager && KeyManager.Menu_Script && !KeyManager.Menu_Script.Menu_On/*Входим лишь тогда когда Меню выключено*/ && !KeyManager.Menu_Script.PauseAct && KeyManager.Menu_Script.Player_Controller && !KeyManager.Menu_Script.Player_Controller.InventarController.InventarOn/*на паузу не становится если на экране инвентарь*/) return true; else return false;
    }



    void Update()
    {
        if (MainComp) MotorSound();


        if (FactTarget)
        {
            if (Magnet)
            {
                // FactTarget must have a Rigidbody. It is made kinematic without gravity so that
                // physics does not fight the position pull below.
                if (FactTarget.gameObject.GetComponent<Rigidbody>().isKinematic == false)
                {
                    FactTarget.gameObject.GetComponent<Rigidbody>().useGravity = false;
                    FactTarget.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                }
                // The pull fraction per frame is deltaTime × 3 × MagnetPower. At 60 fps with power
                // 1 that is about 0.05. With power 25 it is about 1.25, which Lerp clamps to 1, so
                // the object sits exactly on TargetPoint.
                FactTarget.position = Vector3.Lerp(FactTarget.position, TargetPoint.position, Time.deltaTime * 3F * MagnetPower);
            }
            // With the magnet off, gravity and dynamics are restored so the held object drops.
            if (!Magnet)
            {
                if (FactTarget.gameObject.GetComponent<Rigidbody>().isKinematic == true)
                {
                    FactTarget.gameObject.GetComponent<Rigidbody>().useGravity = true;
                    FactTarget.gameObject.GetComponent<Rigidbody>().isKinematic = false;
                }
            }
        }
        
        // Homing moves toward +x and +y until the HorMov and VertMov clamps hold it at 0.62 and
        // 0.05. The lever is not animated, and Move stays 1, so the motor keeps sounding.
        if (LapaHome_State)
        {
            Left(0);
            Up(0);
        }



        if (Control && !Player_Controller.Menu_Script.Menu_On)
        {
            if ((!KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerUse.IsPressed()))
            {
                // The session ends on the release of the use button: the latch marks the first
                // frame with the button up after it was down.
                if (!UseButtonUpState && Check_MenuPause())
                {
                    if (Control_Act) { CheckZone(); Action_Anim(); }
                    Control_Act = true;
                }
                UseButtonUpState = true;
            }
            else UseButtonUpState = false;

            if (Input.GetButtonUp(KeyManager.Enter) || Input.GetKeyUp(KeyManager.EnterKey))
            {
                if (Check_MenuPause())
                {
                    if (Control_Act2)
                    {
                        CheckZone();
                        Action_Anim();
                    }
                    Control_Act2 = true;
                }
            }

            // Y_Invert is forced to 1 each frame, so an inspector value is overwritten. Look input
            // is halved before the dead-zone checks (0.1 vertical, 0.2 horizontal).
            Y_Invert = 1;
            Y_Mouse = Player_Controller.MouseLook.Y_InputFin * Y_Invert * 0.5F;
            X_Mouse = Player_Controller.MouseLook.X_InputFin * 0.5F;
            if (Y_Mouse >= 0.1F || Y_Mouse <= -0.1F)
            {
                CameraTarget_Vert(1);
            }
            if (X_Mouse >= 0.2F || X_Mouse <= -0.2F)
            {
                CameraTarget_Hor(1);
            }


            
            // Keeps the claw body awake so the small sway torques from VertMov and HorMov still
            // take effect.
            LapaRigid.WakeUp();

            RigidUpdate = RigidUpdate - Time.deltaTime;
            if (RigidUpdate <= 0F)
            {
                
                
                RigidUpdate = 0.1F;
            }

            // The y value is negated, so pushing the stick up gives a negative y, which triggers
            // Up.
            Vector2 LeftStick_Mov = controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>(); LeftStick_Mov.y *= -1F; // invert
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.6F) || (KeyManager.New_Input_Mode && LeftStick_Mov.x <= -0.6F))
            {
                if (Player_Controller.KeyManager.GamepadCanUse)
                    Left(1);
            }
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.6F) || (KeyManager.New_Input_Mode && LeftStick_Mov.x >= 0.6F))
            {
                if (Player_Controller.KeyManager.GamepadCanUse)
                    Right();
            }
            // Keys are read with GetKey, so the carriage keeps moving for every frame the key is
            // held.
            if (Input.GetKey(KeyManager.LeftMovKey))
            {
                Left(1);
            }
            if (Input.GetKey(KeyManager.RightMovKey))
            {
                Right();
            }


            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= -0.6F) || (KeyManager.New_Input_Mode && LeftStick_Mov.y <= -0.6F))
            {
                if (Player_Controller.KeyManager.GamepadCanUse)
                    Up(1);
            }
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= 0.6F) || (KeyManager.New_Input_Mode && LeftStick_Mov.y >= 0.6F))
            {
                if (Player_Controller.KeyManager.GamepadCanUse)
                    Down();
            }
            if (Input.GetKey(KeyManager.ForwMovKey))
            {
                Up(1);
            }
            if (Input.GetKey(KeyManager.BackMovKey))
            {
                Down();
            }

            
            if (Input.GetKeyUp(KeyManager.LeftMovKey))
            {
                Left_Off();
            }
            if (Input.GetKeyUp(KeyManager.RightMovKey))
            {
                Right_Off();
            }
            if (Input.GetKeyUp(KeyManager.ForwMovKey))
            {
                Up_Off();
            }
            if (Input.GetKeyUp(KeyManager.BackMovKey))
            {
                Down_Off();
            }
            
            // The left latch turns true once the stick x is no longer at or below -0.6. Left_Off
            // then runs once and zeroes Move until the next movement call.
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= -0.6F) || (KeyManager.New_Input_Mode && LeftStick_Mov.x >= -0.6F))
            {
                if (!LeftUp)
                    Left_Off();

                LeftUp = true;
            }
            else
            {
                LeftUp = false;
            }


            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= 0.6F) || (KeyManager.New_Input_Mode && LeftStick_Mov.x <= 0.6F))
            {
                if (!RightUp)
                    Right_Off();

                RightUp = true;
            }
            else
            {
                RightUp = false;
            }


            // With y negated, this latch tracks the Down zone (y ≥ 0.6), so leaving it calls
            // Down_Off.
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= 0.6F) || (KeyManager.New_Input_Mode && LeftStick_Mov.y <= 0.6F))
            {
                if (!UpUp)
                    Down_Off();

                UpUp = true;
            }
            else
            {
                UpUp = false;
            }

            // This latch tracks the Up zone (y ≤ -0.6), so leaving it calls Up_Off.
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= -0.6F) || (KeyManager.New_Input_Mode && LeftStick_Mov.y >= -0.6F))
            {
                if (!DownUp)
                    Up_Off();

                DownUp = true;
            }
            else
            {
                DownUp = false;
            }

        }
    }

    /// <summary>
    /// Moves the camera target by deltaTime × Y_Mouse and clamps it to ±0.3. The argument is not
    /// used.
    /// </summary>
    private void CameraTarget_Vert(float _Vector)
    {
        CameraTarget_Cash = CameraTarget.transform.localPosition;
        CameraTarget_Cash.y = CameraTarget_Cash.y + Time.deltaTime * 1F * Y_Mouse;
        if (CameraTarget_Cash.y >= 0.3F) CameraTarget_Cash.y = 0.3F;
        if (CameraTarget_Cash.y <= -0.3F) CameraTarget_Cash.y = -0.3F;
        CameraTarget.transform.localPosition = CameraTarget_Cash;
    }

    private void CameraTarget_Hor(float _Vector)
    {
        CameraTarget_Cash = CameraTarget.transform.localPosition;
        // Subtracting makes look-right move the target toward -x, at 0.3 × deltaTime × X_Mouse,
        // clamped to ±0.2.
        CameraTarget_Cash.x = CameraTarget_Cash.x - Time.deltaTime * 0.3F * X_Mouse;
        if (CameraTarget_Cash.x >= 0.2F) CameraTarget_Cash.x = 0.2F;
        if (CameraTarget_Cash.x <= -0.2F) CameraTarget_Cash.x = -0.2F;
        CameraTarget.transform.localPosition = CameraTarget_Cash;
    }

    /// <summary>
    /// A value of 1 also sets the lever animation. Homing passes 0 so the lever stays still while
    /// the carriage moves.
    /// </summary>
    private void Left(int _AnimRichag)
    {
        HorMov(1);
        if (_AnimRichag == 1)
        {
            Richag.SetBool("Left", true);
            Richag.SetBool("Right", false);
        }
        Move = 1;
    }

    /// <summary>
    /// Right is the -x direction of HorMov.
    /// </summary>
    private void Right()
    {
        HorMov(-1);
        Richag.SetBool("Left", false);
        Richag.SetBool("Right", true);
        Move = 1;
    }

    /// <summary>
    /// Same as Left: 1 animates the lever and 0 only moves the carriage.
    /// </summary>
    private void Up(int _AnimRichag)
    {
        VertMov(1);
        if (_AnimRichag == 1)
        {
            Richag.SetBool("Up", true);
            Richag.SetBool("Down", false);
        }
        Move = 1;
    }

    private void Down()
    {
        VertMov(-1);
        Richag.SetBool("Up", false);
        Richag.SetBool("Down", true);
        Move = 1;
    }

    /// <summary>
    /// Each _Off call clears only its own lever bool but sets Move to 0 for the whole carriage. A
    /// direction still held sets it back to 1 on the next frame.
    /// </summary>
    private void Up_Off()
    {
        Richag.SetBool("Up", false);
        Move = 0;
    }
    

    private void Down_Off()
    {
        Richag.SetBool("Down", false);
        Move = 0;
    }


    private void Right_Off()
    {
        Richag.SetBool("Right", false);
        Move = 0;
    }


    private void Left_Off()
    {
        Richag.SetBool("Left", false);
        Move = 0;
    }


    /// <summary>
    /// ZoneNull is true when the vertical root is at or above -0.20 and the horizontal root is at x
    /// ≥ 0. For example, x 0.3 with y -0.1 gives true, and y -0.3 gives false.
    /// </summary>
    private void CheckZone()
    {
        if (Root_Vert.localPosition.y >= -0.20F && Root_Horiz.localPosition.x >= - 0F)
        {
            ZoneNull = true;
        }
        else
        {
            ZoneNull = false;
        }
    }


    private void VertMov(float _Vector)
    {
        // Adds a small sway torque scaled by frame time and direction so the claw swings as it
        // travels.
        LapaRigid.AddRelativeTorque(new Vector3(-6F, 0F, 0F) * Time.deltaTime * _Vector); 

        Root_Cash = Root_Vert.localPosition;
        // Moves at 0.2 units per second, clamped to [-0.44, 0.05], so crossing the full 0.49 range
        // takes about 2.45 s.
        Root_Cash.y = Root_Cash.y + _Vector * Time.deltaTime * 0.2F;
        if (Root_Cash.y >= 0.05F) Root_Cash.y = 0.05F;
        if (Root_Cash.y <= -0.44F) Root_Cash.y = -0.44F;
        Root_Vert.localPosition = Root_Cash;

        // Rechecking after each move keeps ZoneNull current for Action_Anim.
        CheckZone();
    }

    private void HorMov(float _Vector)
    {
        LapaRigid.AddRelativeTorque(new Vector3(0F, 6F, 0F) * Time.deltaTime * _Vector);

        Root_Cash = Root_Horiz.localPosition;
        // Moves at 0.4 units per second, clamped to [-0.66, 0.62], so crossing the full 1.28 range
        // takes about 3.2 s.
        Root_Cash.x = Root_Cash.x + _Vector * Time.deltaTime * 0.4F;
        if (Root_Cash.x >= 0.62F) Root_Cash.x = 0.62F;
        if (Root_Cash.x <= -0.66F) Root_Cash.x = -0.66F;
        Root_Horiz.localPosition = Root_Cash;

        CheckZone();
    }
}
