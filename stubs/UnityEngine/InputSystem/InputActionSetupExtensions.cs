// Stand-in for the Input System's InputActionSetupExtensions: builds maps in code, as the actions asset holds them.
namespace UnityEngine.InputSystem
{
    public static class InputActionSetupExtensions
    {
        // The type changes nothing here: a Button and a Value action both read their most actuated control.
        public static InputAction AddAction(this InputActionMap map, string name, InputActionType type = default(InputActionType), string binding = null)
        {
            InputAction action = new InputAction(name);
            if (binding != null)
            {
                action.Bind(binding);
            }
            map.Add(action);
            return action;
        }

        public static void AddBinding(this InputAction action, string path)
        {
            action.Bind(path);
        }
    }
}
