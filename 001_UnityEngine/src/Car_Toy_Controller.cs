/*
 * Drives a toy car from the player's controls, mirrors those controls on a hand rig and feeds the
 * car camera to a screen material. Awake takes the shared input actions and disables the
 * component. Enabling it finds PlayerPrefab, picks a hand rig by KurtkaID and hides the drone GUI.
 * It also shows the logo and, after 0.5 s, builds a half-resolution render texture. Each Update
 * turns forward and steering input into clamped values and writes them into Hand_Locomotion. It
 * then pushes the Rigidbody, sets motor audio and spins the wheels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Car_Toy_Controller : MonoBehaviour
{
    /// <summary>
    /// Copied from PlayerController.ForwWalk each frame, then clamped below at -3 only.
    /// </summary>
    public float Forward_Mov = 1f;
    /// <summary>
    /// Steering, clamped to -1..1. A stick writes it directly, while keys ramp it by 3 per second,
    /// and it decays toward 0 every frame.
    /// </summary>
    public float Left_Right = 1f;
    public float RotateY = 1f;
    public float RotateX = 1f;
    public Key_Manager KeyManager;
    public int KurtkaID;

    public PlayerController Player_Controller;
    public Transform Player_TR;

    public Transform[] Wheels;
    Vector3 WheelsCash;

    public HandLocomotion Hand_Locomotion;

    private float Forward_MovCash;
    private float Left_RightCash;

    /// <summary>
    /// Last drive direction, 1 or -1; it changes only when Forward_Mov passes ±0.05, so steering
    /// keeps its sense while coasting. It starts at 0, which gives no turning torque before the
    /// first drive input.
    /// </summary>
    public float ForwardVector;
    private float RotateXcash;
    private float RotateYcash;

    public Camera CarCamera;

    public Material CarScreenMat;
    public RenderTexture rt;

    public Rigidbody CarRigid;

    Vector3 Speed;

    /// <summary>
    /// Speed_Fin_0 is the raw mean of |vx| and |vz|; Speed_Fin is its smoothed value and scales
    /// steering torque.
    /// </summary>
    float Speed_Fin_0;
    public float Speed_Fin;

    public Material CarMat;

    public AudioSource MotorSound;
    public AudioSource ImpactSound;

    /// <summary>
    /// Rigidbody speed; it drives motor volume and pitch.
    /// </summary>
    public float CarSpeed;

    /// <summary>
    /// Shared input actions, read when KeyManager is in new-input mode.
    /// </summary>
    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;

    /// <summary>
    /// Needs an object named PlayerPrefab with a PlayerController; each enable also raises
    /// _LightMain to 0.6.
    /// </summary>
    void OnEnable()
    {
        LogoOn();

        Player_Controller = GameObject.Find("PlayerPrefab").GetComponent<PlayerController>();
        Player_TR = Player_Controller.gameObject.transform;
        KeyManager = Player_Controller.KeyManager;

        // KurtkaID 0 or 1 picks the hand rig; any other value keeps the Hand_Locomotion already
        // set.
        if (KurtkaID == 0)
        {
            Hand_Locomotion = Player_Controller.InventarController.Hand_Locomotion;
        }

        if (KurtkaID == 1)
        {
            Hand_Locomotion = Player_Controller.InventarController.Hand_Locomotion_Kofta;
        }

        Hand_Locomotion.InventarController = Player_Controller.InventarController;

        Player_Controller.InventarController.GUI_Dron.SetActive(false);

        // The logo stays for 0.5 s, then LogoOff builds the render texture and starts the car
        // camera.
        StartCoroutine(LogoOff_Corut());

        CarMat.SetFloat("_LightMain", 0.6f);
    }

    /// <summary>
    /// Disabling here means Update runs only after the car is enabled elsewhere; _LightMain starts
    /// at 0 and OnDisable returns it there.
    /// </summary>
    public void Awake()
    {
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }

        CarMat.SetFloat("_LightMain", 0f);
        enabled = false;
    }

    public void LogoOn()
    {
        CarScreenMat.SetFloat("_LogoLevel", 1f);
    }

    IEnumerator LogoOff_Corut()
    {
        yield return new WaitForSeconds(0.5f);
        LogoOff();
    }

    public void LogoOff()
    {
        Debug.Log("LogoOff");
        CarScreenMat.SetFloat("_LogoLevel", 0f);
        TextureSizeSet();
    }

    /// <summary>
    /// Small torque about the car's right axis in Acceleration mode, which ignores mass; ForceRight
    /// is the mirror.
    /// </summary>
    public void ForceLeft()
    {
        CarRigid.AddTorque(transform.right * Time.deltaTime, ForceMode.Acceleration);
    }

    public void ForceRight()
    {
        CarRigid.AddTorque(-transform.right * Time.deltaTime, ForceMode.Acceleration);
    }

    /// <summary>
    /// The old texture is destroyed before a new one is made at half screen size with a 16-bit
    /// depth buffer, so repeated calls don't pile up textures; 1920x1080 gives 960x540.
    /// </summary>
    public void TextureSizeSet()
    {
        if (rt)
        {
            Destroy(rt);
        }
        rt = new RenderTexture(Screen.width / 2, Screen.height / 2, 16, RenderTextureFormat.ARGB32);
        CarCamera.targetTexture = rt;

        CarScreenMat.SetTexture("_MainTex", rt);
        CarCamera.gameObject.SetActive(true);
        CarCamera.enabled = true;
    }

    void Update()
    {
        if (Player_Controller)
        {
            Forward_Mov = Player_Controller.ForwWalk;
            // Legacy path: the gamepad X axis sets steering directly outside a ±0.05 dead zone
            // when the gamepad may be used. Otherwise the movement keys ramp steering up to about
            // ±1.2 before the later clamp.
            if (!Player_Controller.KeyManager.NewGamepadInput)
            {
                if (Input.GetAxis(Player_Controller.KeyManager.Mouse_X_Gamepad) >= 0.05f && Player_Controller.KeyManager.GamepadCanUse == true || Input.GetAxis(Player_Controller.KeyManager.Mouse_X_Gamepad) <= -0.05f && Player_Controller.KeyManager.GamepadCanUse == true)
                {
                    Left_Right = Input.GetAxis(Player_Controller.KeyManager.Mouse_X_Gamepad);
                }
                else
                {
                    if (Input.GetKey(KeyManager.RightMovKey) && Left_Right <= 1.2f)
                    {
                        Left_Right = Left_Right + Time.deltaTime * 3f;
                    }

                    if (Input.GetKey(KeyManager.LeftMovKey) && Left_Right >= -1.2f)
                    {
                        Left_Right = Left_Right - Time.deltaTime * 3f;
                    }
                }
            }
            else
            {
                // Gamepad path: reads player one's right stick from the new input actions or from
                // GamePad_Manager, with the same dead zone and key fallback.
                Vector2 RightStick_Cash = Vector2.zero;

                if (KeyManager.New_Input_Mode == true)
                {
                    RightStick_Cash = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();
                }

                if (((KeyManager.New_Input_Mode == false && (GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One) >= 0.05f || GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One) <= -0.05f)) || (KeyManager.New_Input_Mode == true && (RightStick_Cash.x >= 0.05f || RightStick_Cash.x <= -0.05f))) && Player_Controller.KeyManager.GamepadCanUse == true)
                {
                    if (KeyManager.New_Input_Mode == false)
                    {
                        Left_Right = GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One);
                    }

                    if (KeyManager.New_Input_Mode == true)
                    {
                        Left_Right = RightStick_Cash.x;
                    }
                }
                else
                {
                    if (Input.GetKey(KeyManager.RightMovKey) && Left_Right <= 1.2f)
                    {
                        Left_Right = Left_Right + Time.deltaTime * 3f;
                    }

                    if (Input.GetKey(KeyManager.LeftMovKey) && Left_Right >= -1.2f)
                    {
                        Left_Right = Left_Right - Time.deltaTime * 3f;
                    }
                }
            }
            // Decay removes 3×deltaTime of the value each frame, so at 60 fps a steering of 1
            // drops to 0.95; keys must be held to keep turning.
            Left_Right = Mathf.Lerp(Left_Right, 0f, Time.deltaTime * 3f);
        }

        if (Forward_Mov <= -3f)
        {
            Forward_Mov = -3f;
        }

        if (Left_Right <= -1f)
        {
            Left_Right = -1f;
        }

        if (Left_Right >= 1f)
        {
            Left_Right = 1f;
        }

        // Forward_Mov×3 clamped to -1..3: Forward_Mov 0.5 gives 1.5, so LeftFingerRef is 1.5 and
        // Stick_Cash[0].x is -7.5+10 = 2.5.
        Forward_MovCash = Forward_Mov * 3f;

        if (Forward_MovCash >= 3f)
        {
            Forward_MovCash = 3f;
        }

        if (Forward_MovCash <= -1f)
        {
            Forward_MovCash = -1f;
        }

        Left_RightCash = Left_Right * 3f;
        if (Left_RightCash >= 3f)
        {
            Left_RightCash = 3f;
        }

        Hand_Locomotion.LeftFingerRef = 3f - Forward_MovCash; // Левая рука Палец
        Hand_Locomotion.Stick_Cash[0] = new Vector3((-Hand_Locomotion.LeftFingerRef * 5f) + 10f, 0f, 0f);

        // Look values ease toward the stick at 6×deltaTime per frame; RotateX also adds
        // 1.5×steering, so the right hand leans with turns.
        if (!Player_Controller.KeyManager.NewGamepadInput)
        {
            RotateY = Mathf.Lerp(RotateY, Input.GetAxis(Player_Controller.KeyManager.Mouse_Y_Gamepad), Time.deltaTime * 6f);
            RotateX = Mathf.Lerp(RotateX, (Input.GetAxis(Player_Controller.KeyManager.Mouse_X_Gamepad) * 0.1f + Left_Right * 1.5f), Time.deltaTime * 6f);
        }
        else
        {
            Vector2 RightStick_Cash = Vector2.zero;

            if (KeyManager.New_Input_Mode == true)
            {
                RightStick_Cash = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();
            }

            if (KeyManager.New_Input_Mode == false)
            {
                RotateY = Mathf.Lerp(RotateY, GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One), Time.deltaTime * 6f);
                RotateX = Mathf.Lerp(RotateX, (GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One) * 0.1f + Left_Right * 1.5f), Time.deltaTime * 6f);
            }

            if (KeyManager.New_Input_Mode == true)
            {
                RotateY = Mathf.Lerp(RotateY, RightStick_Cash.y, Time.deltaTime * 6f);
                RotateX = Mathf.Lerp(RotateX, (RightStick_Cash.x * 0.1f + Left_Right * 1.5f), Time.deltaTime * 6f);
            }
        }

        // RotateX×5 sets the right finger ref clamped to ±6, and the stick's Y tilt clamped to ±10
        // then doubled. For example, RotateX 0.8 gives 4 and a tilt of 8.
        RotateXcash = RotateX * 5f;

        Hand_Locomotion.RightFinger2Ref = RotateXcash; // Правая рука Палец

        if (Hand_Locomotion.RightFinger2Ref >= 6f)
        {
            Hand_Locomotion.RightFinger2Ref = 6f;
        }

        if (Hand_Locomotion.RightFinger2Ref <= -6f)
        {
            Hand_Locomotion.RightFinger2Ref = -6f;
        }


        RotateYcash = RotateY * 5f;
        if (RotateYcash >= 2f)
        {
            RotateYcash = 2f;
        }
        if (RotateYcash <= -2f)
        {
            RotateYcash = -2f;
        }

        Hand_Locomotion.RightFingerRef = RotateYcash; // Правая рука Указательный

        float RotateZ = RotateXcash;

        if (RotateZ <= -10f)
        {
            RotateZ = -10f;
        }
        if (RotateZ >= 10F)
        {
            RotateZ = 10f;
        }

        Hand_Locomotion.Stick_Cash[1] = new Vector3(RotateYcash * 3f, RotateZ * 2f, 0f);
        // Once the inventory reports no drone state, the camera is stopped and the logo restored,
        // only on the frame the camera goes off.
        if (!Player_Controller.InventarController.DronState)
        {
            if (CarCamera.enabled)
            {
                LogoOn();
                CarCamera.enabled = false;
            }
        }

        // The force is Forward_Mov×1800×deltaTime along the car's forward axis. Volume is half the
        // speed, and pitch is 0.9+0.6×speed capped at 1.5, reached at speed 1.
        CarRigid.AddForce(transform.forward * Forward_Mov * 3f * Time.deltaTime * 600f);
        CarSpeed = CarRigid.velocity.magnitude;
        MotorSound.volume = CarSpeed * 0.5f;
        MotorSound.pitch = 0.9f + CarSpeed * 0.6f;
        if (MotorSound.pitch >= 1.5f)
        {
            MotorSound.pitch = 1.5f;
        }

        // Below |0.1| only the loop flag clears, so the current clip plays out instead of cutting
        // off.
        if (Forward_Mov >= 0.1f || Forward_Mov <= -0.1f)
        {
            if (!MotorSound.isPlaying)
            {
                MotorSound.loop = true;
                MotorSound.Play();
            }
        }
        else
        {
            if (MotorSound.loop == true)
            {
                MotorSound.loop = false;
            }
        }

        if (Forward_Mov >= 0.05f)
        {
            ForwardVector = 1f;
        }

        if (Forward_Mov <= -0.05f)
        {
            ForwardVector = -1f;
        }

        // Yaw torque scales with smoothed speed and drive direction: factor 600 above 0.1 and 350
        // below. Reversing flips the turn, and a still car gets none.
        if (Speed_Fin >= 0.1f)
        {
            CarRigid.AddTorque(transform.up * Left_Right * Time.deltaTime * 600f * Speed_Fin * ForwardVector);
        }
        else
        {
            CarRigid.AddTorque(transform.up * Left_Right * Time.deltaTime * 350f * Speed_Fin * ForwardVector);
        }

        Speed = CarRigid.velocity;

        // Vertical motion is ignored: velocity (2, 5, -4) gives (2+4)/2 = 3.
        Speed_Fin_0 = (Mathf.Abs(Speed.x) + Mathf.Abs(Speed.z))/2f;
        Speed_Fin = Mathf.Lerp(Speed_Fin, Speed_Fin_0, Time.deltaTime * 5f);

        // Wheels needs four entries. Wheels 0 and 1 steer with yaw -90±30°, and all four spin
        // about local Z at 1000×Forward_Mov degrees per second.
        WheelsCash = Wheels[0].localEulerAngles;
        WheelsCash.y = -90f + Left_Right * 30f;
        WheelsCash.z -= Forward_Mov * Time.deltaTime * 1000f;
        Wheels[0].localEulerAngles = WheelsCash;

        WheelsCash = Wheels[1].localEulerAngles;
        WheelsCash.y = -90f + Left_Right * 30f;
        WheelsCash.z -= Forward_Mov * Time.deltaTime * 1000f;
        Wheels[1].localEulerAngles = WheelsCash;

        WheelsCash = Wheels[2].localEulerAngles;
        WheelsCash.z -= Forward_Mov * Time.deltaTime * 1000f;
        Wheels[2].localEulerAngles = WheelsCash;

        WheelsCash = Wheels[3].localEulerAngles;
        WheelsCash.z -= Forward_Mov * Time.deltaTime * 1000f;
        Wheels[3].localEulerAngles = WheelsCash;
    }

    void OnDisable()
    {
        CarMat.SetFloat("_LightMain", 0f);
    }
}
