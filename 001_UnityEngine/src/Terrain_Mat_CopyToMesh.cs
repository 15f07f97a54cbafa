#if UNITY_EDITOR
using UnityEditor;
#endif

using UnityEngine;

public class Terrain_Mat_CopyToMesh : MonoBehaviour
{
    public Material TerrainMat_Copy;
    public Vector2 TerrainMat_UV;


    
    void OnDrawGizmos() {
    }
   void MatCopy()
    {
#if UNITY_EDITOR
        GetComponent<MeshRenderer>().sharedMaterial = TerrainMat_Copy;
        GetComponent<MeshRenderer>().sharedMaterial.SetVector("_TilingUV", TerrainMat_UV); 
      

        EditorUtility.SetDirty(GetComponent<MeshRenderer>());
#endif
    }
}
