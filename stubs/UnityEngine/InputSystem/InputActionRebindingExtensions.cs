// Stand-in for the Input System's InputActionRebindingExtensions: binding overrides.
namespace UnityEngine.InputSystem
{
    public static class InputActionRebindingExtensions
    {
        // With no group or path to match, the override goes on every binding of the action.
        public static void ApplyBindingOverride(this InputAction action, string newPath)
        {
            action.OverrideBindings(newPath);
        }
    }
}
