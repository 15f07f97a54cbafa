// Stand-in for the Unity engine's TextMesh: keeps the text, colour, font and size set; nothing is drawn.
namespace UnityEngine
{
    [RequireComponent(typeof(MeshRenderer))]
    public sealed class TextMesh : Component
    {
        string textValue = "";

        public string text
        {
            get { return textValue; }
            set { textValue = value; }
        }

        public Color color { get; set; } = Color.white;

        public Font font { get; set; }

        public int fontSize { get; set; }
    }
}
