// Stand-in for the engine UI package's Text: keeps the string, font and size set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        string textValue = "";

        public virtual string text
        {
            get { return textValue; }
            set { textValue = value ?? ""; }
        }

        public Font font { get; set; }

        public int fontSize { get; set; } = 14;
    }
}
