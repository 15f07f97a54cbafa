// Stand-in for UniSense's DualSenseGamepadHID: no device; a gamepad that the engine host connects as a DualSense,
// keeping the light-bar colour the game sends it (the motor speeds are kept by Gamepad).
using UnityEngine;
using UnityEngine.InputSystem;

namespace UniSense
{
    public class DualSenseGamepadHID : Gamepad
    {
        internal Color lightBarColor;

        internal DualSenseGamepadHID()
        {
        }

        // The current gamepad when it is a DualSense, else null.
        public static DualSenseGamepadHID FindCurrent()
        {
            return Gamepad.current as DualSenseGamepadHID;
        }

        public void SetLightBarColor(Color color)
        {
            lightBarColor = color;
        }
    }
}
