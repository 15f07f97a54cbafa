using UnityEngine;

public class VertexColor_VolumeLight : MonoBehaviour
{

    public Color NewCol;
    public Mesh DefaultMesh;
    public bool UpdateMode;

    void OnDrawGizmos() //Core
    {
        // With UpdateMode set this repaints each gizmo pass and can create a new mesh copy each
        // time.
        if (UpdateMode) { ColorSetFin(); }
    }

    public void ColorSetFin()
    {
        // Reassigns the default mesh before reading mesh, which then hands back a per-object copy
        // to tint.
        if (GetComponent<MeshFilter>().mesh != DefaultMesh) { GetComponent<MeshFilter>().mesh = DefaultMesh; }
        Mesh _Mesh = GetComponent<MeshFilter>().mesh;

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
