/*
 * Each frame, sets the mesh renderer's material render queue to renderQueue.
 */
using UnityEngine;


public class Render_order : MonoBehaviour
{
    public MeshRenderer MeshRend;
    public int renderQueue = 1;
    void Start()
    {
        
    }

    void Update()
    {
        MeshRend.material.renderQueue = renderQueue;
    }
}
