/*
 * Drives gamepad rumble and the colour of the DualSense light bar. Each public trigger first calls
 * Check_Settings, which reads the controller type and vibration setting from the player's menu
 * script into Gamepad_ID and VibroTrue. It then starts a coroutine that sets both motors, waits a
 * fixed time and stops them through Vibro_Null. Vibro_Xbox_Set reaches XInput only when Gamepad_ID
 * is 1. Vibro_Dual_Set reaches the Input System's current gamepad only when Gamepad_ID is 2 and
 * KeyManager is in New_Input_Mode, so calling both reaches whichever pad is selected. The
 * light-bar methods colour the DualSense and then fade it to black using real-time waits.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;
using XInputDotNetPure;
using UniSense;

public class Vibro_Gamepad_Manager : MonoBehaviour {
    public bool VibroOn = true;
    /// <summary>
    /// The last DualSense found by a Dual_Color method. DualSenseReset and the fade coroutines use
    /// this shared reference, so a later lookup replaces it.
    /// </summary>
    DualSenseGamepadHID dualSense;
    public MenuScriptMain Menu_Script;
    public PlayerController Player_Controller;
    /// <summary>
    /// These cached waits count scaled game time, so while Time.timeScale is 0 a pulse's motors
    /// stay on until time resumes.
    /// </summary>
    readonly WaitForSeconds wfs_2 = new WaitForSeconds(2);
    readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
    readonly WaitForSeconds wfs_005 = new WaitForSeconds(0.05f);
    /// <summary>
    /// Multiplies the weapon, tool and car pulses. Tool_Vibro_Update_Cor and Vibro_Check_Cor do not
    /// apply it.
    /// </summary>
    public float PowerVibro = 1;
    public float ToolVibTimer;
    bool VibroTrue = true;

    public int Gamepad_ID;
    public int Gamepad_VibrID;
    /// <summary>
    /// With a menu script present, VibroTrue becomes true for VibrID 1 with GamepadID 1 or 2 and
    /// false when either ID is 0. Any other pair keeps its previous value; for example, VibrID 1
    /// with GamepadID 3 changes nothing. Without a menu script, VibroTrue is forced true while
    /// Gamepad_ID keeps its last value.
    /// </summary>
    public void Check_Settings() {
        if (Player_Controller.Menu_Script) {
            Gamepad_ID = Player_Controller.Menu_Script.GamepadID;
            Gamepad_VibrID = Player_Controller.Menu_Script.VibrID;
            if (Gamepad_VibrID == 1) {
                if (Gamepad_ID == 1 || Gamepad_ID == 2) {
                    VibroTrue = true;
                }
            }
            // This test comes after the first, so an ID of 0 wins over everything else.
            if (Gamepad_VibrID == 0 || Gamepad_ID == 0) {
                VibroTrue = false;
            }
        }
        else {
            VibroTrue = true;
        }
    }

    public void Uzi_Vibro_1() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            StartCoroutine(Uzi_Vibro_1_Cor());
        }
    }

    public void Gun_Vibro_1() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            StartCoroutine(Gun_Vibro_1_Cor());
        }
    }

    public void Tool_Vibro_1() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            StartCoroutine(Tool_Vibro_1_Cor());
        }
    }

    public void Tool_Vibro_2() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            StartCoroutine(Tool_Vibro_2_Cor());
        }
    }

    /// <summary>
    /// Meant to be called once per frame. At 60 fps it takes six or seven frames to pass 0.1 s, so
    /// it fires a 0.05 s pulse about every 0.1 s.
    /// </summary>
    public void Tool_Vibro_Update() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            ToolVibTimer += Time.deltaTime;
            if (ToolVibTimer >= 0.1f)
            {
                StartCoroutine(Tool_Vibro_Update_Cor());
                // Resetting to zero drops any overshoot past 0.1 s instead of carrying it into the
                // next interval.
                ToolVibTimer = 0;
            }
        }
    }

    //Coroutines
    IEnumerator Tool_Vibro_Update_Cor() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            Vibro_Xbox_Set(0, 0.1f, 0.1f);
            Vibro_Dual_Set(0.1f, 0.1f);
            yield return wfs_005;
            Vibro_Null();
        }
    }

    //Coroutines
    IEnumerator Tool_Vibro_1_Cor() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            // With PowerVibro at 1, XInput receives 0.12 and 0.6 after its 1.2 scaling, and the
            // DualSense receives 0.07 and 0.35 after its 0.7 scaling.
            Vibro_Xbox_Set(0, 0.1f * PowerVibro, 0.5f * PowerVibro);
            Vibro_Dual_Set(0.1f * PowerVibro, 0.5f * PowerVibro);
            yield return wfs_02;
            Vibro_Null();
        }
    }

    //Coroutines
    IEnumerator Tool_Vibro_2_Cor() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            Vibro_Xbox_Set(0, 0.4f * PowerVibro, 0.1f * PowerVibro);
            Vibro_Dual_Set(0.4f * PowerVibro, 0.1f * PowerVibro);
            yield return wfs_02;
            Vibro_Null();
        }
    }

    //Coroutines
    IEnumerator Uzi_Vibro_1_Cor() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            Vibro_Xbox_Set(0, 0.1f * PowerVibro, 0.3f * PowerVibro);
            Vibro_Dual_Set(0.1f * PowerVibro, 0.3f * PowerVibro);
            yield return wfs_02;
            Vibro_Null();
        }
    }

    //Coroutines
    IEnumerator Gun_Vibro_1_Cor() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            Vibro_Xbox_Set(0, 0.3f * PowerVibro, 0.6f * PowerVibro);
            Vibro_Dual_Set(0.3f * PowerVibro, 0.6f * PowerVibro);
            yield return wfs_02;
            Vibro_Null();
        }
    }

    public void Vibro_Car_Small() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            StartCoroutine(Vibro_Car_Small_Cor());
        }
    }
    //Coroutines
    IEnumerator Vibro_Car_Small_Cor() {
        // Unlike the weapon and tool coroutines, the car coroutines do not check the settings
        // again; they rely on the check made by their caller.
        Vibro_Xbox_Set(0, 0.1f * PowerVibro, 0.1f * PowerVibro);
        Vibro_Dual_Set(0.1f * PowerVibro, 0.1f * PowerVibro);
        yield return wfs_02;
        Vibro_Null();
    }

    public void Vibro_Car_Big() {
        Check_Settings();
        if (VibroOn && VibroTrue)
        {
            StartCoroutine(Vibro_Car_Big_Cor());
        }
    }
    //Coroutines
    IEnumerator Vibro_Car_Big_Cor() {
        Vibro_Xbox_Set(0, 0.6f * PowerVibro, 0.6f * PowerVibro);
        Vibro_Dual_Set(0.6f * PowerVibro, 0.6f * PowerVibro);
        yield return wfs_02;
        Vibro_Null();
    }



    public void Vibro_Check() {
        StartCoroutine(Vibro_Check_Cor());
    }
    IEnumerator Vibro_Check_Cor() {
        // Reads the controller type straight from Menu_Script, so this test pulse skips VibroOn
        // and VibrID. The real-time wait lets it finish even while the game is paused.
        Gamepad_ID = Menu_Script.GamepadID;
        if (Gamepad_ID == 1) {
            Vibro_Xbox_Set(0, 0.4f, 0.4f);
        }
        if (Gamepad_ID == 2) {
            Vibro_Dual_Set(0.4f, 0.4f);
        }
        yield return new WaitForSecondsRealtime(0.2f);
        Vibro_Null();
    }

    public void Vibro_Xbox_Set(float _ID1, float _ID2, float _ID3) {
        if (Gamepad_ID == 1) {
            // Passes _ID2 and _ID3 as motor speeds scaled by 1.2, so an input of 0.5 becomes 0.6.
            GamePad.SetVibration(PlayerIndex.One, _ID2 * 1.2f, _ID3 * 1.2f);
        }
    }

    public void Vibro_Dual_Set(float _ID1, float _ID2) {
        // Both conditions must hold; in any other input mode nothing is sent to the pad.
        if (Menu_Script.KeyManager.New_Input_Mode && Gamepad_ID == 2) {
            if (Gamepad.current != null) {
                Gamepad.current.SetMotorSpeeds(_ID1 * 0.7f, _ID2 * 0.7f);
            }
        }
    }

    public void Vibro_Dual_Null() {
        if (Menu_Script.KeyManager.New_Input_Mode) {
            var gamepad = Gamepad.current;
            if (gamepad != null) {
                Gamepad.current.SetMotorSpeeds(0, 0);
            }
        }
    }

    public void Vibro_Null() {
        // Clears XInput index 0 and, in New_Input_Mode, the current Input System gamepad, without
        // checking Gamepad_ID.
        GamePad.SetVibration(0, 0, 0);
        Vibro_Dual_Null();
    }

    static void Quit() {
        GamePad.SetVibration(0, 0, 0);
    }

    public void DualSenseReset() {
        // Uses the stored dualSense instead of searching again, so it acts only after a Dual_Color
        // method has found one.
        if (Menu_Script.KeyManager.New_Input_Mode && Menu_Script.GamepadID == 2) {
            if (dualSense != null) {
                dualSense.SetMotorSpeeds(0, 0);
                dualSense.SetLightBarColor(Color.black);
            }
        }
    }

    public void Dual_ColorBlack() {
        if (Menu_Script.KeyManager.New_Input_Mode) {
            // Each colour method looks up the current DualSense again and stores it for the fade
            // coroutine that follows.
            dualSense = DualSenseGamepadHID.FindCurrent();
            if (dualSense != null) {
                dualSense.SetLightBarColor(Color.black);
            }
        }
    }

    public void Dual_ColorRed() {
        if (Menu_Script.KeyManager.New_Input_Mode) {
            dualSense = DualSenseGamepadHID.FindCurrent();
            if (dualSense != null) {
                dualSense.SetLightBarColor(Color.red);
                StartCoroutine(Dual_Color_Null());
            }
        }
    }
    public void Dual_ColorYellow_Energy() {
        if (Menu_Script.KeyManager.New_Input_Mode) {
            dualSense = DualSenseGamepadHID.FindCurrent();
            if (dualSense != null) {
                dualSense.SetLightBarColor(Color.yellow);
                StartCoroutine(Dual_Color_Null_AfterEnrgy());
            }
        }
    }

    public void Dual_ColorRed_Damage() {
        if (Menu_Script.KeyManager.New_Input_Mode) {
            dualSense = DualSenseGamepadHID.FindCurrent();
            if (dualSense != null) {
                dualSense.SetLightBarColor(Color.red);
                StartCoroutine(Dual_Color_Null_AfterDamage());
            }
        }
    }

    /// <summary>
    /// Holds red for 0.5 s, then 60% red for 0.2 s and 30% red for 0.2 s before black, about 0.9 s
    /// of real time in total. Calls that overlap run their fades side by side on the same light
    /// bar.
    /// </summary>
    IEnumerator Dual_Color_Null() {
        if (Menu_Script.KeyManager.New_Input_Mode) {
            yield return new WaitForSecondsRealtime(0.5f);
            if (dualSense != null) {
                dualSense.SetLightBarColor(Color.red * 0.6f);
                yield return new WaitForSecondsRealtime(0.2f);
                dualSense.SetLightBarColor(Color.red * 0.3f);
                yield return new WaitForSecondsRealtime(0.2f);
                dualSense.SetLightBarColor(Color.black);
            }
        }
    }

    /// <summary>
    /// Red for 0.3 s, then half red for 0.2 s, then black: 0.5 s of real time.
    /// </summary>
    IEnumerator Dual_Color_Null_AfterDamage() {
        if (Menu_Script.KeyManager.New_Input_Mode) {
            yield return new WaitForSecondsRealtime(0.3f);
            if (dualSense != null) {
                dualSense.SetLightBarColor(Color.red * 0.5f);
                yield return new WaitForSecondsRealtime(0.2f);
                dualSense.SetLightBarColor(Color.black);
            }
        }
    }

    /// <summary>
    /// Yellow for 0.4 s, then half yellow for 0.2 s, then black.
    /// </summary>
    IEnumerator Dual_Color_Null_AfterEnrgy() {
        if (Menu_Script.KeyManager.New_Input_Mode) {
            yield return new WaitForSecondsRealtime(0.4f);
            if (dualSense != null) {
                dualSense.SetLightBarColor(Color.yellow * 0.5f);
                yield return new WaitForSecondsRealtime(0.2f);
                dualSense.SetLightBarColor(Color.black);
            }
        }
    }

}
