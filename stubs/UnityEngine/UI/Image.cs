// Stand-in for the engine UI package's Image: keeps the sprite and fill amount set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        float fillAmountValue = 1f;

        public Sprite sprite { get; set; }

        // Clamped to 0..1 as the engine does, so game code that counts a bar up and reads it back sees the same.
        public float fillAmount
        {
            get { return fillAmountValue; }
            set { fillAmountValue = Mathf.Clamp01(value); }
        }
    }
}
