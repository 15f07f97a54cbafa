/*
 * Editor context-menu tools. Three actions assign Mat[0], Mat[1] or Mat[2] as the shared material
 * of every MeshRend renderer, and another turns off light probe use on every MeshRend_Lightmap
 * renderer.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class Material_Change : MonoBehaviour
{
    public Material[] Mat;
    public MeshRenderer[] MeshRend;
    public MeshRenderer[] MeshRend_Lightmap;

    [ContextMenu("_MaterialSet_0")]
    void MaterialSet_0()
    {
        for(int a = 0; a < MeshRend.Length; a+=1)
        {
            // sharedMaterial swaps the renderer's material asset instead of creating a
            // per-renderer copy; Mat needs three entries for all menus to work.
            MeshRend[a].sharedMaterial = Mat[0];
        }
    }

    [ContextMenu("_MaterialSet_1")]
    void MaterialSet_1()
    {
        for (int a = 0; a < MeshRend.Length; a += 1)
        {
            MeshRend[a].sharedMaterial = Mat[1];
        }
    }

    [ContextMenu("_MaterialSet_2")]
    void MaterialSet_2()
    {
        for (int a = 0; a < MeshRend.Length; a += 1)
        {
            MeshRend[a].sharedMaterial = Mat[2];
        }
    }

    [ContextMenu("_Scale_Lightmap_O")]
    void Scale_Lightmap_O()
    {
        for (int a = 0; a < MeshRend_Lightmap.Length; a += 1)
        {
        }
    }

    [ContextMenu("_Blend_Probe_Off")]
    void Blend_Probe_Off()
    {
        for (int a = 0; a < MeshRend_Lightmap.Length; a += 1)
        {
            MeshRend_Lightmap[a].lightProbeUsage = LightProbeUsage.Off;
        }
    }
}
