// Stand-in for XInputDotNetPure's GamePad: no device; keeps the last vibration sent to each connected player. Player
// one is connected while the engine host has a gamepad connected that is not a DualSense (XInput sees no other).
// PlayerIndex is the one of the gamepad layer (stubs/CarbonInput), shared with GamePad_Manager.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UniSense;

namespace XInputDotNetPure
{
    public static class GamePad
    {
        static readonly Dictionary<PlayerIndex, Vector2> vibrations = new Dictionary<PlayerIndex, Vector2>();

        // A vibration sent to a player with no controller goes nowhere, as XInput's does.
        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            if (IsConnected(playerIndex))
            {
                vibrations[playerIndex] = new Vector2(leftMotor, rightMotor);
            }
        }

        // x the left (low-frequency) motor, y the right (high-frequency) one; zero for a player with no controller.
        internal static Vector2 Vibration(PlayerIndex playerIndex)
        {
            Vector2 vibration;
            if (IsConnected(playerIndex) && vibrations.TryGetValue(playerIndex, out vibration))
            {
                return vibration;
            }
            return Vector2.zero;
        }

        static bool IsConnected(PlayerIndex playerIndex)
        {
            return playerIndex == PlayerIndex.One && Gamepad.current != null && !(Gamepad.current is DualSenseGamepadHID);
        }

        internal static void Reset()
        {
            vibrations.Clear();
        }
    }
}
