// Stand-in for the Input System's InputActionType: how an action reads its controls.
namespace UnityEngine.InputSystem
{
    public enum InputActionType
    {
        Value = 0,
        Button = 1
    }
}
