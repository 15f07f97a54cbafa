// Stand-in for the Unity engine's TextAnchor: where text sits in its box.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        MiddleCenter = 4
    }
}
