/*
 * At startup, merges the meshes of this object and its active children into one new mesh on this
 * object's MeshFilter, and hides every source object. This object's own filter is among those
 * gathered, so the loop hides this object too and the last step turns it back on.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class CombineMeshes_Tool : MonoBehaviour
{
    private void Start()
    {
        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        List<CombineInstance> combine = new List<CombineInstance>();

        foreach (MeshFilter mf in meshFilters)
        {
            // Filters with no mesh are skipped and stay active.
            if (mf.sharedMesh == null) continue;

            CombineInstance ci = new CombineInstance();
            ci.mesh = mf.sharedMesh;
            // Matrices relative to this object are used, so the combined vertices sit in this
            // object's local coordinates.
            ci.transform = transform.worldToLocalMatrix * mf.transform.localToWorldMatrix;
            combine.Add(ci);

            mf.gameObject.SetActive(false);
        }

        MeshFilter parentFilter = transform.GetComponent<MeshFilter>();
        parentFilter.mesh = new Mesh();
        parentFilter.mesh.CombineMeshes(combine.ToArray());
        transform.gameObject.SetActive(true);
    }
}
