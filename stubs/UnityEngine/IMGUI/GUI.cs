// Stand-in for the Unity engine's immediate-mode GUI and Gizmos: styles keep what is set; nothing is drawn or clicked.
namespace UnityEngine
{
    /// <summary>
    /// Styles and skins here only hold the values set on them, while every drawing and Gizmos call
    /// does nothing.
    /// </summary>
    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
        }

        /// <summary>
        /// Copies only alignment, font size and normal text colour, unlike Unity, which copies all
        /// of the style's settings.
        /// </summary>
        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
            fontSize = other.fontSize;
            normal.textColor = other.normal.textColor;
        }

        public TextAnchor alignment { get; set; }

        public int fontSize { get; set; }

        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle label { get; } = new GUIStyle();

        public GUIStyle button { get; } = new GUIStyle { alignment = TextAnchor.MiddleCenter };
    }

    public static class GUI
    {
        static GUISkin skinValue;

        public static GUISkin skin
        {
            get
            {
                if (skinValue == null)
                {
                    skinValue = new GUISkin();
                }
                return skinValue;
            }
        }

        public static void Label(Rect position, string text)
        {
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
        }

        internal static void Reset()
        {
            skinValue = null;
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void Label(string text)
        {
        }

        public static void Label(string text, GUIStyle style)
        {
        }

        // No control is ever clicked here.
        public static bool Button(string text, GUIStyle style)
        {
            return false;
        }

        public static void Space(float pixels)
        {
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }

        internal static void Reset()
        {
            color = Color.white;
            matrix = Matrix4x4.identity;
        }
    }
}
