// Stand-in for the engine UI package's Graphic: like the engine's, it sits on a RectTransform.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract partial class Graphic
    {
    }
}
