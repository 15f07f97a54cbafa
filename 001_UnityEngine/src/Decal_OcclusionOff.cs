/*
 * Turns off dynamic occlusion culling for the decal's renderer at Start.
 */
using UnityEngine;

public class Decal_OcclusionOff : MonoBehaviour
{
    public MeshRenderer DecalMesh;

    void Start()
    {
        DecalMesh.allowOcclusionWhenDynamic = false;
    }
}
