// Stand-in for the Unity engine's legacy Input: no device; the engine host sets the state.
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
        static Vector3 mouse = Vector3.zero;

        /// <summary>
        /// Keeps the last position the host set, zero until then and after Reset, where Unity
        /// follows the pointer on screen.
        /// </summary>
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

        /// <summary>
        /// The Down and Up reads, anyKeyDown among them, stay true until the host calls this, where
        /// Unity clears them on its own when the next frame starts.
        /// </summary>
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

        static bool IsMouseButton(int button)
        {
            return button >= 0 && button <= 6;
        }
    }
}
