// Stand-in for Edelweiss Decal System's Decals and SkinnedDecals: the decal roots, whose subclass supplies the mesh renderer; they project nothing.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
    public abstract class Decals : MonoBehaviour
    {
        // The decal system calls this when it needs a renderer for the decals' mesh.
        protected abstract DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject);
    }

    public abstract class SkinnedDecals : MonoBehaviour
    {
        // The decal system calls this when it needs a renderer for the skinned decals' mesh.
        protected abstract SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject);
    }
}
