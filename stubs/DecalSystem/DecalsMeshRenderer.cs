// Stand-in for Edelweiss Decal System's DecalsMeshRenderer and SkinnedDecalsMeshRenderer: hold the decals' mesh; draw nothing.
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
