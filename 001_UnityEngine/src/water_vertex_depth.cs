/*
 * Holds a mesh reference, a raycast hit and four float settings, and defines no methods.
 */
using UnityEngine;

public class water_vertex_depth : MonoBehaviour {
    RaycastHit hit;
    public Mesh origin_mesh;
    public float y_offset = 0.2f;
    public float depth = 1f;
    public float foam_dist = 5;
    public float foam_grow = 0.15f;
}
