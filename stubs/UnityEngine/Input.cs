// Stand-in for the Unity engine's legacy Input: no device; the engine host sets the state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> downKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> upKeys = new HashSet<KeyCode>();
        static readonly HashSet<string> heldButtons = new HashSet<string>();
        static readonly HashSet<string> downButtons = new HashSet<string>();
        static readonly HashSet<string> upButtons = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Dictionary<string, KeyCode> keyNames;
        static Vector3 mouse = Vector3.zero;

        public static Vector3 mousePosition
        {
            get { return mouse; }
        }

        public static bool anyKeyDown
        {
            get { return downKeys.Count > 0 || downButtons.Count > 0; }
        }

        public static bool GetKey(KeyCode key)
        {
            return heldKeys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return downKeys.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return upKeys.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return IsMouseButton(button) && heldKeys.Contains(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return IsMouseButton(button) && downKeys.Contains(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return IsMouseButton(button) && upKeys.Contains(KeyCode.Mouse0 + button);
        }

        // No input settings exist here, so an unset button or axis reads as not pressed / 0.
        public static bool GetButton(string buttonName)
        {
            return buttonName != null && heldButtons.Contains(buttonName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonName != null && downButtons.Contains(buttonName);
        }

        public static bool GetButtonUp(string buttonName)
        {
            return buttonName != null && upButtons.Contains(buttonName);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            if (axisName != null && axes.TryGetValue(axisName, out value))
            {
                return value;
            }
            return 0f;
        }

        // Host side.

        internal static void SetKey(KeyCode key, bool held)
        {
            if (held && heldKeys.Add(key))
            {
                downKeys.Add(key);
            }
            else if (!held && heldKeys.Remove(key))
            {
                upKeys.Add(key);
            }
        }

        internal static void SetButton(string name, bool held)
        {
            if (held && heldButtons.Add(name))
            {
                downButtons.Add(name);
            }
            else if (!held && heldButtons.Remove(name))
            {
                upButtons.Add(name);
            }
        }

        internal static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        internal static void SetMousePosition(Vector3 position)
        {
            mouse = position;
        }

        internal static bool IsHeld(KeyCode key)
        {
            return heldKeys.Contains(key);
        }

        internal static void EndFrame()
        {
            downKeys.Clear();
            upKeys.Clear();
            downButtons.Clear();
            upButtons.Clear();
        }

        internal static void Reset()
        {
            heldKeys.Clear();
            heldButtons.Clear();
            axes.Clear();
            mouse = Vector3.zero;
            EndFrame();
        }

        // The engine's key names: "a", "1", "space", "left shift", "[1]", "mouse 0", "joystick 1 button 0" ...
        internal static KeyCode KeyFromName(string name)
        {
            if (keyNames == null)
            {
                keyNames = BuildKeyNames();
            }
            KeyCode key;
            if (name != null && keyNames.TryGetValue(name.ToLowerInvariant(), out key))
            {
                return key;
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        static bool IsMouseButton(int button)
        {
            return button >= 0 && button <= 6;
        }

        static Dictionary<string, KeyCode> BuildKeyNames()
        {
            Dictionary<string, KeyCode> names = new Dictionary<string, KeyCode>();
            string[] special =
            {
                "backspace", "tab", "clear", "return", "pause", "escape", "space", "delete",
                "enter", "equals", "up", "down", "right", "left", "insert", "home", "end", "page up", "page down",
                "numlock", "caps lock", "scroll lock", "right shift", "left shift", "right ctrl", "left ctrl",
                "right alt", "left alt", "right cmd", "left cmd", "left super", "right super", "alt gr",
                "help", "print screen", "sys req", "break", "menu"
            };
            KeyCode[] specialKeys =
            {
                KeyCode.Backspace, KeyCode.Tab, KeyCode.Clear, KeyCode.Return, KeyCode.Pause, KeyCode.Escape, KeyCode.Space, KeyCode.Delete,
                KeyCode.KeypadEnter, KeyCode.KeypadEquals, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.LeftArrow,
                KeyCode.Insert, KeyCode.Home, KeyCode.End, KeyCode.PageUp, KeyCode.PageDown,
                KeyCode.Numlock, KeyCode.CapsLock, KeyCode.ScrollLock, KeyCode.RightShift, KeyCode.LeftShift, KeyCode.RightControl, KeyCode.LeftControl,
                KeyCode.RightAlt, KeyCode.LeftAlt, KeyCode.RightCommand, KeyCode.LeftCommand, KeyCode.LeftWindows, KeyCode.RightWindows, KeyCode.AltGr,
                KeyCode.Help, KeyCode.Print, KeyCode.SysReq, KeyCode.Break, KeyCode.Menu
            };
            for (int i = 0; i < special.Length; i++)
            {
                names[special[i]] = specialKeys[i];
            }
            // Printable keys are named by their character: "a", "1", "/", ";", "[" ...
            for (int c = 33; c <= 126; c++)
            {
                if (c < 65 || c > 90)
                {
                    names[((char)c).ToString()] = (KeyCode)c;
                }
            }
            for (int i = 0; i <= 9; i++)
            {
                names["[" + i + "]"] = KeyCode.Keypad0 + i;
            }
            names["[.]"] = KeyCode.KeypadPeriod;
            names["[/]"] = KeyCode.KeypadDivide;
            names["[*]"] = KeyCode.KeypadMultiply;
            names["[-]"] = KeyCode.KeypadMinus;
            names["[+]"] = KeyCode.KeypadPlus;
            for (int i = 1; i <= 15; i++)
            {
                names["f" + i] = KeyCode.F1 + (i - 1);
            }
            for (int i = 0; i <= 6; i++)
            {
                names["mouse " + i] = KeyCode.Mouse0 + i;
            }
            for (int i = 0; i < 20; i++)
            {
                names["joystick button " + i] = KeyCode.JoystickButton0 + i;
                for (int j = 1; j <= 8; j++)
                {
                    names["joystick " + j + " button " + i] = KeyCode.JoystickButton0 + 20 * j + i;
                }
            }
            return names;
        }
    }
}
