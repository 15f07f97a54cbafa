// Stand-in for the Unity engine's Sprite and Font: assets the game hands around; nothing is drawn.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }

    public sealed class Font : Object
    {
    }
}
