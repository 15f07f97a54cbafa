/*
 * Rotates PlayerTR's world yaw and CameraTR's local pitch directly from mouse and right-stick
 * input, with no target quaternions. It runs only while a menu script exists and its menu is off,
 * and it uses unscaled delta time, so it keeps turning when Time.timeScale is zero. Input_Get
 * fills the dead-zoned mouse and stick fields, Update eases the mouse values and applies them, and
 * the pitch limits are copied from MouseLookNew every frame.
 */
using UnityEngine;

public class Mouse_look_Limited : MonoBehaviour
{
    public PlayerController Player_Controller;
    public MouseLook_New MouseLookNew;
    public float Soft = 1;
    public float LimitFromPlayer_Up = 40, LimitFromPlayer_Down = 40;


    private float yRotMouse, xRotMouse;
    private float yRotMouse_lerp, xRotMouse_lerp;
    private float yRotGamepad, xRotGamepad;

    public Transform PlayerTR, CameraTR;
    private Vector3 CameraTR_cash, PlayerTR_cash;


    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;

    void Start()
    {
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }
    }
    /// <summary>
    /// Clears the eased mouse values, so motion left from an earlier enable does not carry over.
    /// </summary>
    void OnEnable()
    {
        xRotMouse_lerp = 0;
        yRotMouse_lerp = 0;
    }

    void Update()
    {
        if (Player_Controller.Menu_Script && !Player_Controller.Menu_Script.Menu_On)
        {
            Input_Get();
            // Mouse values are eased at 5 times unscaled deltaTime, while stick values are applied
            // raw and scaled by time.
            xRotMouse_lerp = Mathf.Lerp(xRotMouse_lerp, xRotMouse, Time.unscaledDeltaTime * 5);
            yRotMouse_lerp = Mathf.Lerp(yRotMouse_lerp, yRotMouse, Time.unscaledDeltaTime * 5);

            PlayerTR_cash = PlayerTR.eulerAngles;
            // Mouse yaw is 0.1 degree per eased unit per frame, while a fully deflected stick
            // turns 15 degrees per second.
            PlayerTR_cash.y += xRotMouse_lerp * 0.1f + xRotGamepad * Time.unscaledDeltaTime * 15;
            PlayerTR.eulerAngles = PlayerTR_cash;


            LimitFromPlayer_Up = MouseLookNew.UpPredel;
            LimitFromPlayer_Down = MouseLookNew.DownPredel;



            CameraTR_cash = CameraTR.localEulerAngles;
            // Mouse up lowers x, which pitches the camera up, and the stick's Y is applied with
            // the opposite sign.
            CameraTR_cash.x -= yRotMouse_lerp * 0.1f - yRotGamepad * Time.unscaledDeltaTime * 15;


            // Euler x wraps into 0..360, so each limit is checked as a 20 degree band just past
            // its edge. With the defaults of 75 and -80, a pitch between 75 and 95 snaps to 75,
            // and one between 260 and 280 snaps to -80, which is stored as 280.
            if (CameraTR_cash.x >= LimitFromPlayer_Down && CameraTR_cash.x <= LimitFromPlayer_Down + 20)
            {
                CameraTR_cash.x = LimitFromPlayer_Down;
            }
            if (CameraTR_cash.x <= 360 + LimitFromPlayer_Up && CameraTR_cash.x >= 360 + LimitFromPlayer_Up - 20)
            {
                CameraTR_cash.x = LimitFromPlayer_Up;
            }

            CameraTR.localEulerAngles = CameraTR_cash;
        }
    }

    public void Input_Get()
    {
        // Mouse axes within 0.05 of zero and stick axes within 0.08 count as zero.
        if (Input.GetAxis(Player_Controller.KeyManager.Mouse_X) >= 0.05f || Input.GetAxis(Player_Controller.KeyManager.Mouse_X) <= -0.05f)
        {
            xRotMouse = Input.GetAxis(Player_Controller.KeyManager.Mouse_X);
        }
        else
        {
            xRotMouse = 0f;
        }

        if (Input.GetAxis(Player_Controller.KeyManager.Mouse_Y) >= 0.05f || Input.GetAxis(Player_Controller.KeyManager.Mouse_Y) <= -0.05f)
        {
            yRotMouse = Input.GetAxis(Player_Controller.KeyManager.Mouse_Y);
        }
        else
        {
            yRotMouse = 0f;
        }

        // The stick source follows the same choice as MouseLook_New: legacy axes, GamePad_Manager,
        // or the new input actions.
        if (Player_Controller.KeyManager.NewGamepadInput == false)
        {
            if (Input.GetAxis(Player_Controller.KeyManager.Mouse_X_Gamepad) >= 0.08f || Input.GetAxis(Player_Controller.KeyManager.Mouse_X_Gamepad) <= -0.08f)
            {
                xRotGamepad = Input.GetAxis(Player_Controller.KeyManager.Mouse_X_Gamepad);
            }
            else
            {
                xRotGamepad = 0f;
            }

            if (Input.GetAxis(Player_Controller.KeyManager.Mouse_Y_Gamepad) >= 0.08f || Input.GetAxis(Player_Controller.KeyManager.Mouse_Y_Gamepad) <= -0.08f)
            {
                yRotGamepad = Input.GetAxis(Player_Controller.KeyManager.Mouse_Y_Gamepad);
            }
            else
            {
                yRotGamepad = 0f;
            }
        }

        if (Player_Controller.KeyManager.NewGamepadInput == true)
        {
            if (Player_Controller.KeyManager.New_Input_Mode == false)
            {
                if (GamePad_Manager.GetAxis(CAxis.RX) >= 0.08f || GamePad_Manager.GetAxis(CAxis.RX) <= -0.08f)
                {
                    xRotGamepad = GamePad_Manager.GetAxis(CAxis.RX);
                }
                else
                {
                    xRotGamepad = 0f;
                }

                if (GamePad_Manager.GetAxis(CAxis.RY) >= 0.08f || GamePad_Manager.GetAxis(CAxis.RY) <= -0.08f)
                {
                    yRotGamepad = GamePad_Manager.GetAxis(CAxis.RY);
                }
                else
                {
                    yRotGamepad = 0f;
                }
            }

            if (Player_Controller.KeyManager.New_Input_Mode)
            {
                Vector2 RightStickVector = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();
                // Negated so that pushing the stick up pitches the camera up after the subtraction
                // in Update.
                RightStickVector.y *= -1f;

                if (RightStickVector.x >= 0.08f || RightStickVector.x <= -0.08f)
                {
                    xRotGamepad = RightStickVector.x;
                }
                else
                {
                    xRotGamepad = 0f;
                }

                if (RightStickVector.y >= 0.08f || RightStickVector.y <= -0.08f)
                {
                    yRotGamepad = RightStickVector.y;
                }
                else
                {
                    yRotGamepad = 0f;
                }
            }
        }
    }
}
