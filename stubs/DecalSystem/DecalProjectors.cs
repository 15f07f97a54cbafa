// Stand-in for Edelweiss Decal System's projector components and projector groups: the bases of the game's projectors; they project nothing.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
    public abstract class DecalProjectorComponent : MonoBehaviour
    {
    }

    public abstract class DecalProjectorGroup : MonoBehaviour
    {
    }

    public abstract class SkinnedDecalProjectorComponent : MonoBehaviour
    {
    }

    public abstract class SkinnedDecalProjectorGroup : MonoBehaviour
    {
    }
}
