// Stand-in for the Unity engine's RectTransform: a Transform with a size; its rect is worked out from that size.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        // A new RectTransform's: 100 x 100, anchors together at the parent's centre, pivot at its own centre.
        Vector2 sizeDeltaValue = new Vector2(100f, 100f);

        // With the anchors together the size is sizeDelta itself.
        public Vector2 sizeDelta
        {
            get { return sizeDeltaValue; }
            set { sizeDeltaValue = value; }
        }

        // The box in local space around the centre pivot, worked out from the size so code that reads it back sees what was set.
        public Rect rect
        {
            get { return new Rect(-sizeDeltaValue.x * 0.5f, -sizeDeltaValue.y * 0.5f, sizeDeltaValue.x, sizeDeltaValue.y); }
        }

        internal override void CopyLayoutTo(Transform clone)
        {
            RectTransform rectClone = clone as RectTransform;
            if (rectClone != null)
            {
                rectClone.sizeDeltaValue = sizeDeltaValue;
            }
        }
    }

    public partial class Transform
    {
        // Instantiate: the layout a Transform kind keeps beyond position, rotation and scale.
        internal virtual void CopyLayoutTo(Transform clone)
        {
        }

        // A transform swapped for another kind (a RectTransform) takes over the place, position and children of the old one.
        internal void TakeOver(Transform old)
        {
            localPositionValue = old.localPositionValue;
            localRotationValue = old.localRotationValue;
            localScaleValue = old.localScaleValue;
            foreach (Transform child in old.children)
            {
                child.parentValue = this;
                children.Add(child);
            }
            old.children.Clear();
            parentValue = old.parentValue;
            if (parentValue != null)
            {
                int index = parentValue.children.IndexOf(old);
                parentValue.children[index] = this;
            }
            old.parentValue = null;
            // as in the engine, the replaced transform counts as destroyed
            old.destroyed = true;
        }
    }

    public sealed partial class GameObject
    {
        // Instantiate: the clone gets the same kind of transform as its original, with its layout.
        internal void TakeTransformKind(Transform original)
        {
            if (original.GetType() != transform.GetType())
            {
                ReplaceTransform(original.GetType());
            }
            original.CopyLayoutTo(transform);
        }
    }
}
