// Stand-in for the Input System's InputAction: no device; while its map is enabled, an action reads its bindings
// from the input state the engine host sets (keyboard keys and mouse buttons from the legacy Input, the gamepad
// from Gamepad.current).
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public sealed class InputAction
    {
        // A binding path as "<Device>/control", with the override put on it, if any.
        sealed class Binding
        {
            internal string path;
            internal string overridePath;

            internal string effectivePath
            {
                get { return overridePath ?? path; }
            }
        }

        // The Input System's default press point for buttons, triggers and sticks.
        const float PressPoint = 0.5f;

        readonly string actionName;
        readonly List<Binding> bindingList = new List<Binding>();

        internal InputAction(string name)
        {
            actionName = name;
        }

        internal bool enabled { get; set; }

        // Pressed while the strongest bound control is actuated to the press point or past it.
        public bool IsPressed()
        {
            if (!enabled)
            {
                return false;
            }
            float strongest = 0f;
            foreach (Binding binding in bindingList)
            {
                object value = ReadControl(binding.effectivePath);
                float actuation = value is Vector2 ? ((Vector2)value).magnitude : Mathf.Abs((float)value);
                strongest = Mathf.Max(strongest, actuation);
            }
            return strongest >= PressPoint;
        }

        // The value of the most actuated bound control (the default while disabled), as the Input System resolves a
        // conflict between bindings; float and Vector2 are read.
        public TValue ReadValue<TValue>() where TValue : struct
        {
            object result;
            if (typeof(TValue) == typeof(float))
            {
                float best = 0f;
                foreach (Binding binding in BindingsToRead())
                {
                    float value = (float)ReadAs(binding, typeof(float));
                    if (Mathf.Abs(value) > Mathf.Abs(best))
                    {
                        best = value;
                    }
                }
                result = best;
            }
            else if (typeof(TValue) == typeof(Vector2))
            {
                Vector2 best = Vector2.zero;
                foreach (Binding binding in BindingsToRead())
                {
                    Vector2 value = (Vector2)ReadAs(binding, typeof(Vector2));
                    if (value.sqrMagnitude > best.sqrMagnitude)
                    {
                        best = value;
                    }
                }
                result = best;
            }
            else
            {
                throw new InvalidOperationException("Cannot read value of type '" + typeof(TValue).Name + "' from action '" + actionName + "'");
            }
            return (TValue)result;
        }

        internal void Bind(string path)
        {
            // A path that names no control this stand-in reads fails here rather than at the first read.
            ReadControl(path);
            bindingList.Add(new Binding { path = path });
        }

        // An override with an empty mask applies to every binding of the action.
        internal void OverrideBindings(string newPath)
        {
            ReadControl(newPath);
            foreach (Binding binding in bindingList)
            {
                binding.overridePath = newPath;
            }
        }

        IEnumerable<Binding> BindingsToRead()
        {
            return enabled ? bindingList : new List<Binding>();
        }

        object ReadAs(Binding binding, Type valueType)
        {
            object value = ReadControl(binding.effectivePath);
            if (value.GetType() != valueType)
            {
                throw new InvalidOperationException("Cannot read value of type '" + valueType.Name + "' from control '"
                    + binding.effectivePath + "' bound to action '" + actionName + "' (control value type is '" + value.GetType().Name + "')");
            }
            return value;
        }

        // A bound control's value: a Vector2 for a gamepad stick or the d-pad, a float for anything else (a key or
        // button reads 1 while held). A gamepad control reads zero while no gamepad is connected.
        static object ReadControl(string path)
        {
            string device;
            string control;
            if (path == null || !path.StartsWith("<") || path.IndexOf(">/", StringComparison.Ordinal) < 0)
            {
                throw new ArgumentException("Binding path '" + path + "' is not of the form \"<Device>/control\"");
            }
            int end = path.IndexOf(">/", StringComparison.Ordinal);
            device = path.Substring(1, end - 1);
            control = path.Substring(end + 2);
            if (string.Equals(device, "Keyboard", StringComparison.OrdinalIgnoreCase))
            {
                return Input.IsHeld(KeyOf(control, path)) ? 1f : 0f;
            }
            if (string.Equals(device, "Mouse", StringComparison.OrdinalIgnoreCase))
            {
                return Input.IsHeld(MouseButtonOf(control, path)) ? 1f : 0f;
            }
            if (string.Equals(device, "Gamepad", StringComparison.OrdinalIgnoreCase))
            {
                Gamepad pad = Gamepad.current;
                if (Gamepad.IsStick(control))
                {
                    return pad != null ? pad.Stick(control) : Vector2.zero;
                }
                if (Gamepad.IsTrigger(control))
                {
                    return pad != null ? pad.Trigger(control) : 0f;
                }
                if (Gamepad.IsButton(control))
                {
                    return pad != null && pad.IsHeld(control) ? 1f : 0f;
                }
            }
            throw new ArgumentException("Binding path '" + path + "' names no control that this stand-in reads "
                + "(keyboard keys, mouse buttons, and the gamepad's buttons, sticks, d-pad and triggers)");
        }

        // Keyboard control names: "a", "1", "space", "enter", "escape", "leftShift", "upArrow", "numpad1", "f1" ...
        static KeyCode KeyOf(string control, string path)
        {
            KeyCode key;
            if (control.Length == 0)
            {
                throw new ArgumentException("Binding path '" + path + "' names no keyboard key");
            }
            if (control.Length == 1 && control[0] >= '0' && control[0] <= '9')
            {
                return KeyCode.Alpha0 + (control[0] - '0');
            }
            if (control.StartsWith("numpad", StringComparison.OrdinalIgnoreCase))
            {
                control = "Keypad" + control.Substring(6);
            }
            if (string.Equals(control, "enter", StringComparison.OrdinalIgnoreCase))
            {
                return KeyCode.Return;
            }
            control = control.Replace("Ctrl", "Control").Replace("ctrl", "Control");
            if (!char.IsDigit(control[0]) && Enum.TryParse(control, true, out key))
            {
                return key;
            }
            throw new ArgumentException("Binding path '" + path + "' names no keyboard key");
        }

        static KeyCode MouseButtonOf(string control, string path)
        {
            switch (control)
            {
                case "leftButton":
                    return KeyCode.Mouse0;
                case "rightButton":
                    return KeyCode.Mouse1;
                case "middleButton":
                    return KeyCode.Mouse2;
                case "backButton":
                    return KeyCode.Mouse3;
                case "forwardButton":
                    return KeyCode.Mouse4;
            }
            throw new ArgumentException("Binding path '" + path + "' names no mouse button");
        }
    }
}
