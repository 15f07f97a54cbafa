/*
 * In the editor, while On and enabled, paints every vertex of MeshGO's mesh with NewCol on each
 * gizmo pass; context-menu actions restore DefaultMesh or disable the component.
 */
using UnityEngine;

public class VertexCoLorDecal : MonoBehaviour
{
    public Mesh DefaultMesh;
    public bool On;
    public bool Individ_Mesh;
    public Color NewCol;
    public MeshFilter MeshGO;

    void Start()
    {
    }

    [ContextMenu("Destroy Script")]
    void Destroy()
    {
        gameObject.GetComponent<VertexCoLorDecal>().enabled = false;
    }

    [ContextMenu("Update Mesh")]
    void Default_Mesh()
    {
        MeshGO.mesh = DefaultMesh;
    }

    void OnDrawGizmos() //Core
    {
        if(On && gameObject.GetComponent<VertexCoLorDecal>().enabled)
        {
            Mesh _Mesh = null;

            // sharedMesh edits the asset every user of that mesh sees; mesh hands back a
            // per-object copy, so only this object changes.
            if (Individ_Mesh == false)
            {
                _Mesh = MeshGO.sharedMesh;
            }
            if (Individ_Mesh == true)
            {
                _Mesh = MeshGO.mesh;
            }
            

            if (_Mesh)
            {
                Vector3[] verticies = _Mesh.vertices;
                Color[] colors = new Color[verticies.Length];

                for (int i = 0; i < verticies.Length; i++)
                {
                    colors[i] = NewCol;
                }
                _Mesh.colors = colors;
            }
        }
    }
}
