/*
 * Run from the context menu, it renders a cubemap from the chosen position. It uses a temporary
 * camera limited to CullingMask and destroys that camera straight after.
 */
using UnityEngine;

public class CubemapGenerator_Autonom : MonoBehaviour
{
    public Transform renderFromPosition;
    public Cubemap cubemap;
    public LayerMask CullingMask;

    [ContextMenu("Cubemap_Render")]
    void Cubemap_Render()
    {
        GameObject go = new GameObject("CubemapCamera");
        go.AddComponent<Camera>();
        go.transform.position = renderFromPosition.position;
        go.transform.rotation = Quaternion.identity;
        go.GetComponent<Camera>().cullingMask = CullingMask;
        go.GetComponent<Camera>().RenderToCubemap(cubemap);      
        DestroyImmediate(go);
    }
}
