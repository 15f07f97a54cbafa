// Stand-in for the Unity engine's Screen, Resolution, Cursor and SystemInfo: a 1920x1080 display the game can resize.
using System;

namespace UnityEngine
{
    public enum FullScreenMode
    {
        ExclusiveFullScreen = 0,
        FullScreenWindow = 1,
        Windowed = 3
    }

    public struct Resolution
    {
        public int width { get; set; }

        public int height { get; set; }

        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        // The modes the display offers, smallest first as the engine lists them.
        static readonly int[,] modes =
        {
            { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1280, 800 }, { 1280, 1024 }, { 1366, 768 },
            { 1440, 900 }, { 1600, 900 }, { 1680, 1050 }, { 1920, 1080 }
        };

        public static int width { get; private set; } = 1920;

        public static int height { get; private set; } = 1080;

        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;

        public static Resolution[] resolutions
        {
            get
            {
                Resolution[] result = new Resolution[modes.GetLength(0)];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = new Resolution { width = modes[i, 0], height = modes[i, 1], refreshRate = 60 };
                }
                return result;
            }
        }

        [Obsolete("Property lockCursor has been deprecated. Use Cursor.lockState and Cursor.visible instead.")]
        public static bool lockCursor
        {
            get { return Cursor.lockState == CursorLockMode.Locked; }
            set
            {
                Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None;
                Cursor.visible = !value;
            }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The new size shows at once; Unity applies a resolution change only once the current
            // frame has ended.
            Screen.width = width;
            Screen.height = height;
            fullScreenMode = fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
        }

        internal static void Reset()
        {
            width = 1920;
            height = 1080;
            fullScreenMode = FullScreenMode.FullScreenWindow;
        }
    }

    public enum CursorMode
    {
        Auto = 0
    }

    /// <summary>
    /// Confined, 2 in Unity, is absent here.
    /// </summary>
    public enum CursorLockMode
    {
        None = 0,
        Locked = 1
    }

    // Cursor: keeps whether it shows, how it is locked and the image set.
    public static class Cursor
    {
        public static bool visible { get; set; } = true;

        public static CursorLockMode lockState { get; set; }

        /// <summary>
        /// Does nothing and keeps nothing, unlike Unity, which shows the given texture as the
        /// cursor with that hotspot.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
        }

        internal static void Reset()
        {
            visible = true;
            lockState = CursorLockMode.None;
        }
    }

    // SystemInfo: this machine has no graphics device, so no graphics memory is reported.
    public static class SystemInfo
    {
        public static int graphicsMemorySize
        {
            get { return 0; }
        }
    }
}
