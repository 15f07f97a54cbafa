// Stand-in for the engine UI package's Graphic and MaskableGraphic: they keep the colour set; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract partial class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public abstract partial class MaskableGraphic : Graphic
    {
    }
}
