// Stand-in for Edelweiss Decal System's DecalsMeshRenderer and SkinnedDecalsMeshRenderer: the bases of the game's decal renderers; they draw nothing.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
    public abstract class DecalsMeshRenderer : MonoBehaviour
    {
    }

    public abstract class SkinnedDecalsMeshRenderer : MonoBehaviour
    {
    }
}
