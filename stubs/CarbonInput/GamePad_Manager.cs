// Stand-in for the Carbon Input gamepad layer's GamePad_Manager, in the global namespace where the game's files
// find it: no device; reads the gamepad that the engine host connected (Gamepad.current), as player one.
using UnityEngine.InputSystem;

public static class GamePad_Manager
{
    // A trigger read as a button is down from half way.
    const float TriggerPressPoint = 0.5f;

    // Sticks: x counts right as positive and y counts up as negative; the d-pad counts right and up as positive;
    // triggers go from 0 to 1. Zero while no gamepad is connected for that player.
    public static float GetAxis(CAxis axis, PlayerIndex id = PlayerIndex.Any)
    {
        Gamepad pad = PadOf(id);
        if (pad == null)
        {
            return 0f;
        }
        switch (axis)
        {
            case CAxis.LX:
                return pad.Stick("leftStick").x;
            case CAxis.LY:
                return -pad.Stick("leftStick").y;
            case CAxis.RX:
                return pad.Stick("rightStick").x;
            case CAxis.RY:
                return -pad.Stick("rightStick").y;
            case CAxis.LT:
                return pad.Trigger("leftTrigger");
            case CAxis.RT:
                return pad.Trigger("rightTrigger");
            case CAxis.DX:
                return pad.Stick("dpad").x;
            case CAxis.DY:
                return pad.Stick("dpad").y;
        }
        return 0f;
    }

    public static bool GetButton(CButton button, PlayerIndex id = PlayerIndex.Any)
    {
        Gamepad pad = PadOf(id);
        if (pad == null)
        {
            return false;
        }
        switch (button)
        {
            case CButton.A:
                return pad.IsHeld("buttonSouth");
            case CButton.B:
                return pad.IsHeld("buttonEast");
            case CButton.X:
                return pad.IsHeld("buttonWest");
            case CButton.Y:
                return pad.IsHeld("buttonNorth");
            case CButton.LB:
                return pad.IsHeld("leftShoulder");
            case CButton.RB:
                return pad.IsHeld("rightShoulder");
            case CButton.RT:
                return pad.Trigger("rightTrigger") >= TriggerPressPoint;
            case CButton.Back:
                return pad.IsHeld("select");
            case CButton.Start:
                return pad.IsHeld("start");
            case CButton.LS:
                return pad.IsHeld("leftStickPress");
        }
        return false;
    }

    // The one pad is player one's; Any takes whichever pad there is.
    static Gamepad PadOf(PlayerIndex id)
    {
        return id == PlayerIndex.One || id == PlayerIndex.Any ? Gamepad.current : null;
    }
}
