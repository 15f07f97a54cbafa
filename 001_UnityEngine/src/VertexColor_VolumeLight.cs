using UnityEngine;

public class VertexColor_VolumeLight : MonoBehaviour
{

    public Color NewCol;
    public Mesh DefaultMesh;
    public bool UpdateMode;
    Mesh _Copy;
    Mesh _CopySource;

    void OnDrawGizmos() //Core
    {
        // With UpdateMode set this repaints each gizmo pass, reusing the same mesh copy each
        // time.
        if (UpdateMode) { ColorSetFin(); }
    }

    public void ColorSetFin()
    {
        // Reassigns the default mesh and reads mesh, which hands back a per-object copy to tint,
        // only when there is no copy of the current default mesh yet.
        MeshFilter _Filter = GetComponent<MeshFilter>();
        if (_Copy == null || _Filter.sharedMesh != _Copy || _CopySource != DefaultMesh) { _Filter.sharedMesh = DefaultMesh; _Copy = _Filter.mesh; _CopySource = DefaultMesh; }
        Mesh _Mesh = _Copy;

        Vector3[] verticies = _Mesh.vertices;
        Color[] colors = new Color[verticies.Length];

        for (int i = 0; i < verticies.Length; i++)
        {
            colors[i] = NewCol;
        }
        _Mesh.colors = colors;
    }

    [ContextMenu("Vertec Color Set")]
    public void ColorSet()
    {
        ColorSetFin();
    }


}
