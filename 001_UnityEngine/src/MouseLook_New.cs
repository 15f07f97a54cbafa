/*
 * Turns mouse and gamepad look input into first-person rotation. The camera transform takes pitch
 * and the character controller's transform takes yaw, and each is slerped every frame toward a
 * target quaternion that input accumulates into. Update first calls InputInfo, which leaves
 * combined, sensitivity-scaled deltas in xRot and yRot, then adds those deltas to
 * m_CameraTargetRot and m_CharacterTargetRot. When the player controller turns camera control off,
 * both transforms turn to face its CameraTarget instead, and an autotarget mode pulls them toward
 * a separate target. Coroutines add a brief forced look-forward and a short camera shake, and an
 * optional sideways roll follows yaw input.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MouseLook_New : MonoBehaviour
{
    public FPS_Count_New FPS_Count;
    public Text FPS_text;
    public bool CameraLookState = true;
    public int Vsync;


    [Header("  ________________________________________________________")]
    public float NaklonBok;
    /// <summary>
    /// Smoothed roll amount that chases naklon_Power in CameraBok_Naklon; times NaklonBok it gives
    /// the degrees of roll added per second.
    /// </summary>
    private float NaklonBok_Lerp;
    public float naklon_Power;
    public float NaklonSpeed = 4f, NaklonPredel = 15f;
    /// <summary>
    /// Cached waits that the coroutines reuse, so a yield does not create a new wait object each
    /// time.
    /// </summary>
    WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);
    WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
    WaitForSeconds wfs_006 = new WaitForSeconds(0.06f);

    [Header("  ________________________________________________________")]
    public PlayerController Player_Controller;
    public CharacterController m_CharacterController;
    public Transform CameraTR;
    private Vector3 CameraTR_Cash;
   
    private float yRotation;
    private float xRotation;

    public float lookSensitivity = 5f;
    public float smoothTime = 2f;
    public float smoothTimeSet = 2f;
    private float lookSmoothnes = 0.1f;

    private float currentXRotation;
    private float currentYRotation;

    private float yRotationV;
    private float xRotationV;

    /// <summary>
    /// Yaw target for the character: horizontal input accumulates here and the character transform
    /// slerps toward it each frame.
    /// </summary>
    private Quaternion m_CharacterTargetRot;
    /// <summary>
    /// Pitch target for the camera: vertical input accumulates here and is clamped by
    /// ClampRotationAroundXAxis before the camera slerps toward it.
    /// </summary>
    public Quaternion m_CameraTargetRot;
    private Quaternion m_CharacterTargetRot_Autotarget;

    private float yRotMouse, xRotMouse;
    public float yRot, xRot;

   
    /// <summary>
    /// Pitch limits in degrees used by ClampRotationAroundXAxis, where negative is up, so the
    /// defaults allow 80 degrees up and 75 down; Mouse_look_Limited copies them too.
    /// </summary>
    public float UpPredel = -80;
    public float DownPredel = 75;
    private float yRotFin, xRotFin;
    public float GamepadX, GamepadY;

    private Vector3 CameraDump, CameraDump2;

  

    private Quaternion CameraRotationCash;
    public float CameraPredel = 0.8f;
    public float CameraVertical = 1f;
    private float CameraVerticalCash = 100f;
    private float CameraVerticalCash2 = 100f;
    public float SpeedInventar = 1;
    public float DronHandsSpeedMouse = 1;
    public float DronHandsSpeedGamepad = 1;


    private Vector3 characterRotation;

    public float Y_InputFin;
    public float X_InputFin;
    public float X_Input_Final;
    public float Y_Input_Final;
    [Header("  ________________________________________________________")]
    public bool CameraLookForw;
    private Vector3 m_CameraTargetRotCash;
    public float CameraVerCash;
    public float CameraVert;
    /// <summary>
    /// Extra pitch added inside the clamp; Update decays it toward zero each frame.
    /// </summary>
    public float Y_Correct = 0;

    private int RandomNoiseVector;


    [Header("  ________________________________________________________")]
    public float BoatRotation_0, BoatRotation;
    float AutotargetSpeed = 1f;

    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;

    private void Start()
    {

        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }

        Init();
    }

    /// <summary>
    /// Re-syncs the yaw target after the character has been rotated from outside, so the next
    /// Update does not slerp it back to the old heading.
    /// </summary>
    public void PlayerRotationSet()
    {
        m_CharacterTargetRot = m_CharacterController.transform.localRotation;
    }

    public void Init()
    {
        m_CharacterTargetRot = m_CharacterController.transform.localRotation;
        m_CameraTargetRot = CameraTR.localRotation;
    }


    void FixedUpdate()
    {

    }


    public void InputInfo()
    {
        // Reset on every call, so the reduced speeds below hold only while one of the three flags
        // tested next is set.
        DronHandsSpeedMouse = 1;
        DronHandsSpeedGamepad = 1;

        if (Player_Controller.InventarController.DronState || Player_Controller.InventarController.BookState || Player_Controller.TankEsh)
        {
            DronHandsSpeedMouse = 0.12f;
            DronHandsSpeedGamepad = 0.3f;
        }

        // Legacy input axes supply the right stick unless NewGamepadInput is set; in that case the
        // new input actions or GamePad_Manager are read, and both axes are zeroed when
        // GamepadCanUse is false.
        if (Player_Controller.KeyManager.NewGamepadInput == false)
        {
            GamepadX = Input.GetAxis(Player_Controller.KeyManager.Mouse_X_Gamepad);
            GamepadY = Input.GetAxis(Player_Controller.KeyManager.Mouse_Y_Gamepad);
        }


        if (Player_Controller.KeyManager.NewGamepadInput == true)
        {
            if (Player_Controller.KeyManager.GamepadCanUse == true)
            {
                Vector2 RightStickVector = Vector2.zero;

                if (Player_Controller.KeyManager.New_Input_Mode)
                {
                    RightStickVector = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();

                    GamepadX = RightStickVector.x;
                    // Negated so that, once yRot subtracts GamepadY, pushing the stick up gives a
                    // positive yRot.
                    GamepadY = -RightStickVector.y;
                }
                else
                {
                    GamepadX = GamePad_Manager.GetAxis(CAxis.RX);
                    GamepadY = GamePad_Manager.GetAxis(CAxis.RY);
                }
            }
            else
            {
                GamepadX = 0f;
                GamepadY = 0;
            }

        }

        // Dead zone: a reading within AxisPredel of zero counts as no input.
        if (Mathf.Abs(GamepadX) <= Player_Controller.AxisPredel)
        {
            GamepadX = 0;
        }
        if (Mathf.Abs(GamepadY) <= Player_Controller.AxisPredel)
        {
            GamepadY = 0;
        }

        // Multiplying the value by its own absolute value keeps the sign but squares the
        // magnitude, so small deflections turn slowly. At 60 fps a deflection of 0.5 becomes
        // 0.5*0.5*1.5*2.5 = 0.94, while 1.0 becomes 3.75.
        GamepadX *= Mathf.Abs(GamepadX) * 1.5f * Time.deltaTime * 150f * DronHandsSpeedGamepad;
        GamepadY *= Mathf.Abs(GamepadY) * 1.5f * Time.deltaTime * 150f * DronHandsSpeedGamepad;


        //////////////////////////==========DRON=======//////////////////////////
        if (Player_Controller.InventarController.DronState)
        {
            GamepadX *= 0.5f;
            GamepadY *= 0.5f;
        }
        //////////////////////////==========DRON=======//////////////////////////



        xRotMouse = Mathf.Lerp(xRotMouse, Input.GetAxis(Player_Controller.KeyManager.Mouse_X), Time.deltaTime * 25f) * 0.7f * DronHandsSpeedMouse;
        // Both mouse axes are eased toward the raw axis at 25 times deltaTime. The 0.7 and speed
        // factors are applied to the stored value, so they feed back: with a steady axis of 1 at
        // 60 fps and full speed, the value settles near 0.49.
        yRotMouse = Mathf.Lerp(yRotMouse, Input.GetAxis(Player_Controller.KeyManager.Mouse_Y), Time.deltaTime * 25f) * 0.7f * DronHandsSpeedMouse;

        // Mouse and stick are summed and each is doubled; the stick's Y is subtracted because of
        // the sign it carries.
        xRot = xRotMouse + xRotMouse + GamepadX * 2f;
        yRot = yRotMouse + yRotMouse - GamepadY * 2f;

        // YInvertID 1 flips vertical look for mouse and stick together.
        if (Player_Controller.Menu_Script.YInvertID == 1)
        {
            yRot *= -1f;
        }

        // Drone mode uses its own sensitivity setting; otherwise the general mouse sensitivity
        // applies.
        if (Player_Controller.InventarController.DronState)
        {
            yRot *= Player_Controller.Menu_Script.DronSensFloat;
            xRot *= Player_Controller.Menu_Script.DronSensFloat;
        }
        else
        {
            yRot *= Player_Controller.Menu_Script.MSensFloat;
            xRot *= Player_Controller.Menu_Script.MSensFloat;
        }
    }


    public void CameraLookForwardCorut()
    {
        StartCoroutine(CameraLookForward());
    }

    /// <summary>
    /// Sets CameraLookForw for half a second, and Update eases pitch while the flag is set.
    /// Overlapping calls start separate coroutines, and the first one to finish clears the flag.
    /// </summary>
    IEnumerator CameraLookForward()
    {
        CameraVerCash = m_CameraTargetRot.eulerAngles.x;
        CameraLookForw = true;
        yield return wfs_05;
        CameraLookForw = false;
    }

    public void RotationBoatTranslate(float _RotateZ)
    {
        // Update adds the stored value to the yaw target once and then zeroes it, so a continuing
        // turn needs a call every frame.
        BoatRotation = _RotateZ * 0.6f;
    }

    void Update()
    {
        // Y_Correct fades toward zero at three times deltaTime, so an offset written into it
        // shifts pitch only briefly.
        Y_Correct = Mathf.Lerp(Y_Correct, 0, Time.deltaTime * 3f);

        bool X_ = Input.GetKeyDown(KeyCode.G);
        bool V_ = Input.GetKeyDown(KeyCode.V);

        // Euler x reads 0 to 360, and values just above 0 mean looking down. Only pitches between
        // 0.1 and 70 are eased toward 10 degrees, so an upward look near 300 is left alone.
        if (CameraLookForw && m_CameraTargetRot.eulerAngles.x >= 0.1f && m_CameraTargetRot.eulerAngles.x <= 70f)
        {
            CameraVerCash = Mathf.Lerp(m_CameraTargetRot.eulerAngles.x, 10f, Time.deltaTime * 0.5f * 10f);
            m_CameraTargetRot.eulerAngles = new Vector3(CameraVerCash, m_CameraTargetRot.eulerAngles.y, m_CameraTargetRot.eulerAngles.z);
        }

        // Input is sampled before any rotation, so everything below uses this frame's deltas.
        InputInfo();

        xRotFin = xRot;
        yRotFin = yRot;

        X_InputFin = xRot;
        Y_InputFin = yRot;



        // MSoftID 1 forces a smoothing of 0.7 instead of smoothTimeSet; higher values make the
        // slerps below follow faster.
        if (Player_Controller.Menu_Script.MSoftID == 1)
        {
            smoothTime = 0.7f;
        }
        else
        {
            smoothTime = smoothTimeSet;
        }


        // SpeedInventar returns to 1 every frame and drops to 0.3 while the inventory is open,
        // which slows every look slerp that uses it.
        if (SpeedInventar != 1)
        {
            SpeedInventar = 1;
        }

        if (Player_Controller.InventarController.InventarOn)
        {
            SpeedInventar = 0.3f;
        }

        // Dead or photo mode skips all look handling, including the reset of BoatRotation.
        if (!Player_Controller.DamageController.Dead && !Player_Controller.Photomode_Mode)
        {
           
            CameraVert = m_CameraTargetRot.eulerAngles.x;


            if (Player_Controller.CameraControl && !Player_Controller.Menu_Script.Menu_On && !Player_Controller.Menu_Script.CutSceneOn)
            {


                // A positive yRot becomes a negative x angle, which pitches up. The target is
                // clamped at once, so accumulated input cannot pass the limits.
                m_CameraTargetRot *= Quaternion.Euler(-yRot * lookSensitivity, 0f, 0f);
                m_CameraTargetRot = ClampRotationAroundXAxis(m_CameraTargetRot);


                // With smoothTime 2 at 60 fps and SpeedInventar 1, t = 2 * (1/60) * 12 = 0.4, so
                // the camera covers 40 percent of the remaining angle each frame.
                CameraTR.localRotation = Quaternion.Slerp
                    (
                    CameraTR.localRotation,
                    m_CameraTargetRot,
                    smoothTime * Time.deltaTime * 12 * SpeedInventar
                    );


                // CameraRotationCash is used only to seed the autotarget blend below.
                CameraRotationCash.eulerAngles = new Vector3(m_CameraTargetRot.eulerAngles.x, m_CameraTargetRot.eulerAngles.y, m_CameraTargetRot.eulerAngles.z);

                if (Player_Controller.CameraAutotarget)
                {


                    // Autotarget takes over pitch: the seeded rotation is slerped toward the
                    // direction to CameraAutotarget_Target, and only its x angle is written back
                    // into the pitch target.
                    AutotargetSpeed = 3f;
                    Quaternion lookRotation = Quaternion.LookRotation(Player_Controller.CameraAutotarget_Target.position - CameraTR.position);
                    CameraRotationCash = Quaternion.Slerp(CameraRotationCash, lookRotation, Time.deltaTime * 2f * AutotargetSpeed);
                    m_CameraTargetRot.eulerAngles = new Vector3(CameraRotationCash.eulerAngles.x, m_CameraTargetRot.eulerAngles.y, m_CameraTargetRot.eulerAngles.z);


                }

            }


            if (!Player_Controller.CameraControl)
            {
                // Without camera control the camera turns straight toward CameraTarget in world
                // space, and the pitch target's x takes the angle that results.
                Quaternion lookRotation = Quaternion.LookRotation(Player_Controller.CameraTarget.position - CameraTR.position);
                CameraTR.rotation = Quaternion.Slerp(CameraTR.rotation, lookRotation, Time.deltaTime * 2.7f * Player_Controller.CameraLerpSpeed);
                m_CameraTargetRot.eulerAngles = new Vector3(CameraTR.eulerAngles.x, m_CameraTargetRot.eulerAngles.y, m_CameraTargetRot.eulerAngles.z);
            }

            if (!Player_Controller.CameraControl)
            {

                // The target is moved to the character's height, so the facing rotation is pure
                // yaw.
                CameraDump = Player_Controller.CameraTarget.position;
                CameraDump.y = m_CharacterController.transform.position.y;
                m_CharacterTargetRot = Quaternion.LookRotation(CameraDump - m_CharacterController.transform.position);
            }

            if (!Player_Controller.CameraControl)
            {
                m_CharacterController.transform.rotation = Quaternion.Slerp
                   (
                   m_CharacterController.transform.localRotation,
                   m_CharacterTargetRot,
                   0.7f * Time.deltaTime * 12 * SpeedInventar * Player_Controller.CameraLerpSpeed
                   );
            }

            if (Player_Controller.CameraControl && !Player_Controller.Menu_Script.Menu_On && !Player_Controller.Menu_Script.CutSceneOn)
            {
                
                // Horizontal input and any pending boat turn accumulate around the character's
                // local up axis.
                m_CharacterTargetRot *= Quaternion.Euler(0f, xRot * lookSensitivity + BoatRotation, 0f);

            }



            if (Player_Controller.CameraAutotarget)
            {
                // Autotarget pulls the yaw target toward the flattened target after input has been
                // added, so input and the pull act in the same frame.
                CameraDump = Player_Controller.CameraAutotarget_Target.position;
                CameraDump.y = m_CharacterController.transform.position.y;
                m_CharacterTargetRot_Autotarget = Quaternion.LookRotation(CameraDump - m_CharacterController.transform.position);

                m_CharacterTargetRot = Quaternion.Slerp(m_CharacterTargetRot, m_CharacterTargetRot_Autotarget, Time.deltaTime * 3 * AutotargetSpeed);

            }

            BoatRotation = 0f;

            if (Player_Controller.CameraControl)
            {

                // Camera-controlled yaw uses the same smoothing as pitch. The side tilt runs after
                // the camera slerp, so its roll is added on top of this frame's rotation.
                m_CharacterController.transform.rotation = Quaternion.Slerp
                        (
                        m_CharacterController.transform.localRotation,
                        m_CharacterTargetRot,
                        smoothTime * Time.deltaTime * 12 * SpeedInventar
                        );



                // Tilt runs only while the inventory is closed and the menu's tilt option is 1.
                if (!Player_Controller.InventarController.InventarOn && Player_Controller.Menu_Script.MNaklonID == 1)
                {
                    CameraBok_Naklon();
                }
            }
        }
    }

    /// <summary>
    /// Works on the x component alone: dividing by w makes x equal to tan(half the pitch), so
    /// 2*atan(x) recovers the pitch in degrees. For a 90 degree pitch, x becomes 1 and angleX 90,
    /// which clamps to 75, and x is written back as tan(37.5) ≈ 0.77 with w left at 1.
    /// </summary>
    Quaternion ClampRotationAroundXAxis(Quaternion q)
    {
        q.x /= q.w;
        q.y /= q.w;
        q.z /= q.w;
        q.w = 1.0f;

        float angleX = 2.0f * Mathf.Rad2Deg * Mathf.Atan(q.x);

        angleX = Mathf.Clamp(angleX + Y_Correct, UpPredel, DownPredel);

        q.x = Mathf.Tan(0.5f * Mathf.Deg2Rad * angleX);

        return q;
    }

    /// <summary>
    /// Shakes the camera after 0.1 s with three euler offsets 0.06 s apart plus a small gamepad
    /// vibration; with power 1 the x offsets are 0.5, 1 and 0.5. While camera control is on,
    /// Update's slerp pulls the camera back toward its target.
    /// </summary>
    public void CameraHit_Noise(float power)
    {
        StartCoroutine(CameraHit_Noise_Corut(power));
    }
    IEnumerator CameraHit_Noise_Corut(float power2)
    {
        yield return wfs_01;

        CameraTR.localEulerAngles += new Vector3(power2 - 0.5f, -power2 - 0.5f, power2 + 0.5f);
        Player_Controller.Vibro_Gamepad.Vibro_Car_Small();
        yield return wfs_006;
        CameraTR.localEulerAngles += new Vector3(power2, power2, power2);
        yield return wfs_006;
        CameraTR.localEulerAngles += new Vector3(power2 * 0.5f, power2 * 0.5f, -power2 * 0.5f);
    }

    public void CameraMouse_Def_Param()
    {

    }


    /// <summary>
    /// Rolls the camera with yaw input. naklon_Power follows xRot at 6 times deltaTime and is held
    /// within ±12, because the limit is set to 12 on every call; NaklonBok_Lerp then smooths it
    /// further. The roll is added to the camera's local z, and the next slerp toward the pitch
    /// target, which this method leaves unchanged, draws it back, so the tilt lasts only while
    /// turning continues.
    /// </summary>
    public void CameraBok_Naklon()
    {
        naklon_Power = Mathf.Lerp(naklon_Power, xRot, Time.deltaTime * 6);
        NaklonPredel = 12;

        if (naklon_Power >= NaklonPredel)
        {
            naklon_Power = NaklonPredel;
        }
        if (naklon_Power <= -NaklonPredel)
        {
            naklon_Power = -NaklonPredel;
        }

        NaklonBok_Lerp = Mathf.Lerp(NaklonBok_Lerp, naklon_Power, Time.deltaTime * NaklonSpeed * 0.6f);

        CameraTR_Cash = CameraTR.localEulerAngles;
        CameraTR_Cash.z += NaklonBok * NaklonBok_Lerp * Time.deltaTime;
        CameraTR.localEulerAngles = CameraTR_Cash;

    }

    public void X_Y_Null()
    {
    }
}
