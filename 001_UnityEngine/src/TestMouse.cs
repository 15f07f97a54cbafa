/*
 * G cycles vSync through 0, 1 and 2. Each frame the mouse and gamepad x axes move TR sideways:
 * mouse input is scaled by 0.025, and gamepad input by deltaTime × 20.
 */
using UnityEngine;

public class TestMouse : MonoBehaviour
{
    public int Vsync;
    public float _X;
    public float _Y;
    public float GamepadX;
    public float GamepadY;
    public float _LerpX;
    public float _LerpY;
    public Transform TR;
    public Vector3 TRCash;
    public string Mouse_X = "Mouse X";
    public string Mouse_Y = "Mouse Y";
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.G))
        {
            Vsync++;
            // Wraps back to 0 after 2.
            if (Vsync >= 3){Vsync=0;}
            QualitySettings.vSyncCount=Vsync;
        }
        _X =Input.GetAxis(Mouse_X);
        _Y = Input.GetAxis(Mouse_Y);


        GamepadX = Input.GetAxis("Mouse X_Gamepad");

        GamepadY = Input.GetAxis("Mouse Y_Gamepad");


        TRCash = TR.position;
        TRCash.x += _X * 0.025f + GamepadX * Time.deltaTime * 20f;
        TR.position =TRCash;
    }
}
