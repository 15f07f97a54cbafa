// Stand-in for the Input System's InputActionMap: a named set of actions, enabled together.
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public sealed class InputActionMap
    {
        readonly List<InputAction> actions = new List<InputAction>();

        public InputActionMap(string name = null)
        {
        }

        public void Enable()
        {
            foreach (InputAction action in actions)
            {
                action.enabled = true;
            }
        }

        internal void Add(InputAction action)
        {
            actions.Add(action);
        }
    }
}
