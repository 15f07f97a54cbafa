// The engine stand-in's host side for the gamepad: connects one, sets its buttons, sticks and triggers (read by the
// Input System's gamepad bindings, Gamepad.current and GamePad_Manager), and reads back the rumble and light-bar
// colour that the game sent to it.
using System;
using UnityEngine.InputSystem;
using UniSense;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        // Plugs in a gamepad, a DualSense when asked (XInput sees only a pad that is not one), with nothing pressed.
        // Until then Gamepad.current is null, as on a machine without a pad.
        public static void ConnectGamepad(bool dualSense = false)
        {
            Gamepad.current = dualSense ? new DualSenseGamepadHID() : new Gamepad();
        }

        // Buttons by the Input System's names: "buttonSouth" (A, cross), "buttonEast" (B, circle), "buttonWest"
        // (X, square), "buttonNorth" (Y, triangle), "leftShoulder", "rightShoulder", "start", "select",
        // "leftStickPress", "rightStickPress".
        public static void SetGamepadButton(string control, bool held)
        {
            ConnectedPad().SetButton(control, held);
        }

        // "leftStick", "rightStick" or "dpad": x right, y up, each from -1 to 1.
        public static void SetGamepadStick(string stick, Vector2 value)
        {
            ConnectedPad().SetStick(stick, value);
        }

        // "leftTrigger" or "rightTrigger", from 0 to 1.
        public static void SetGamepadTrigger(string trigger, float value)
        {
            ConnectedPad().SetTrigger(trigger, value);
        }

        // The last motor speeds sent to the connected gamepad (x low-frequency, y high-frequency); zero without one.
        public static Vector2 GamepadMotorSpeeds
        {
            get
            {
                Gamepad pad = Gamepad.current;
                return pad == null ? Vector2.zero : new Vector2(pad.lowFrequencyMotorSpeed, pad.highFrequencyMotorSpeed);
            }
        }

        // The last light-bar colour sent to the connected DualSense; clear until one is sent or without one.
        public static Color DualSenseLightBarColor
        {
            get
            {
                DualSenseGamepadHID pad = DualSenseGamepadHID.FindCurrent();
                return pad == null ? default(Color) : pad.lightBarColor;
            }
        }

        // The last vibration sent through XInput to a player (x left motor, y right motor); zero without a pad.
        public static Vector2 XInputVibration(PlayerIndex player)
        {
            return XInputDotNetPure.GamePad.Vibration(player);
        }

        static Gamepad ConnectedPad()
        {
            if (Gamepad.current == null)
            {
                throw new InvalidOperationException("No gamepad is connected: call EngineHost.ConnectGamepad() first");
            }
            return Gamepad.current;
        }
    }
}
