/*
 * Copies the donor renderer's lightmap index and scale-offset onto the child renderer. This
 * happens on Start, in edit mode as well, and whenever it is run from the context menu.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Lightmap_Set : MonoBehaviour
{
    public Renderer Mesh_Donor;
    public Renderer Mesh_Child;

    // Start is called before the first frame update
    void Start()
    {
        SetLightmap();
    }

    void SetLightmap()
    {
        Mesh_Child.lightmapIndex = Mesh_Donor.lightmapIndex;
        Mesh_Child.lightmapScaleOffset = Mesh_Donor.lightmapScaleOffset;
    }

    [ContextMenu("_SetLightmap_1")]
    void SetLightmap_1()
    {
        SetLightmap();
    }

}
