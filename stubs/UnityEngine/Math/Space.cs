// Stand-in for the Unity engine's Space: the frame of Transform.Translate and Rotate.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
