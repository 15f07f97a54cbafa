using UnityEngine;



public class TakeDecalMesh : MonoBehaviour
{

    public MeshFilter Mesh_Ref;
    public MeshFilter Mesh_Fin;
    


    

    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Run from the component's context menu. Both filters then reference one mesh instance, so
    /// edits to it show on both.
    /// </summary>
    [ContextMenu("_Get_Mesh")]
    void GetMesh()
    {
        Mesh_Fin.sharedMesh = Mesh_Ref.sharedMesh;
    }
    
}
