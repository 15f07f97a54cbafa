// Stand-in for the Input System's Gamepad: no device; the engine host connects one and sets its buttons, sticks and
// triggers, and the pad keeps the motor speeds the game sends it.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class Gamepad
    {
        static readonly string[] buttonNames =
        {
            "buttonSouth", "buttonEast", "buttonWest", "buttonNorth", "leftShoulder", "rightShoulder",
            "start", "select", "leftStickPress", "rightStickPress"
        };
        static readonly string[] stickNames = { "leftStick", "rightStick", "dpad" };
        static readonly string[] triggerNames = { "leftTrigger", "rightTrigger" };

        readonly HashSet<string> heldButtons = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Vector2> sticks = new Dictionary<string, Vector2>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, float> triggers = new Dictionary<string, float>(StringComparer.OrdinalIgnoreCase);

        internal float lowFrequencyMotorSpeed;
        internal float highFrequencyMotorSpeed;

        internal Gamepad()
        {
        }

        // The pad the engine host connected; null on a machine without one.
        public static Gamepad current { get; internal set; }

        /// <summary>
        /// Only stores the two speeds for the host to read back, so nothing rumbles, where the
        /// Input System sends the speeds to the pad as a rumble command.
        /// </summary>
        public void SetMotorSpeeds(float lowFrequency, float highFrequency)
        {
            lowFrequencyMotorSpeed = lowFrequency;
            highFrequencyMotorSpeed = highFrequency;
        }

        // Host side and readers: controls by the Input System's names (case does not matter).

        internal static bool IsButton(string control)
        {
            return Array.FindIndex(buttonNames, n => string.Equals(n, control, StringComparison.OrdinalIgnoreCase)) >= 0;
        }

        internal static bool IsStick(string control)
        {
            return Array.FindIndex(stickNames, n => string.Equals(n, control, StringComparison.OrdinalIgnoreCase)) >= 0;
        }

        internal static bool IsTrigger(string control)
        {
            return Array.FindIndex(triggerNames, n => string.Equals(n, control, StringComparison.OrdinalIgnoreCase)) >= 0;
        }

        internal void SetButton(string control, bool held)
        {
            if (!IsButton(control))
            {
                throw new ArgumentException("No gamepad button named '" + control + "'; buttons: " + string.Join(", ", buttonNames));
            }
            if (held)
            {
                heldButtons.Add(control);
            }
            else
            {
                heldButtons.Remove(control);
            }
        }

        internal void SetStick(string control, Vector2 value)
        {
            if (!IsStick(control))
            {
                throw new ArgumentException("No gamepad stick named '" + control + "'; sticks: " + string.Join(", ", stickNames));
            }
            sticks[control] = value;
        }

        internal void SetTrigger(string control, float value)
        {
            if (!IsTrigger(control))
            {
                throw new ArgumentException("No gamepad trigger named '" + control + "'; triggers: " + string.Join(", ", triggerNames));
            }
            triggers[control] = value;
        }

        internal bool IsHeld(string control)
        {
            return heldButtons.Contains(control);
        }

        internal Vector2 Stick(string control)
        {
            Vector2 value;
            return sticks.TryGetValue(control, out value) ? value : Vector2.zero;
        }

        internal float Trigger(string control)
        {
            float value;
            return triggers.TryGetValue(control, out value) ? value : 0f;
        }

        internal static void Reset()
        {
            current = null;
        }
    }
}
