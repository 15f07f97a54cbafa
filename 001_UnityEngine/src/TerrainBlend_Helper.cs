/*
 * Uses TerrainGrassSimple.Terrain_ID to choose one of two terrains, then takes that terrain's
 * data, its position and the matching pair of blend textures. It writes the terrain size, position
 * and texel scale into each non-null material in blend_materials that declares the matching shader
 * property. The work runs on Start and again on OnEnable, and create_blendmap_Fast is public so it
 * can be reapplied on demand. If Terrain_ID is neither 0 nor 1, the previously chosen terrain and
 * textures stay in use.
 */
using UnityEngine;

public class TerrainBlend_Helper : MonoBehaviour
{
    public Terrain_GrassSimple TerrainGrassSimple;
    public Terrain Terrain_1;
    public Terrain Terrain_2;
    [HideInInspector]
    public Vector3 Terrain_pose;
    [HideInInspector]
    public TerrainData terraindata2;

    public Texture2D blendnormalmap;
    public Texture2D blendmap;

    public Texture2D blendnormalmap1;
    public Texture2D blendmap1;
    public Texture2D blendnormalmap2;
    public Texture2D blendmap2;

    [HideInInspector]
    public Vector3 terraindata_Cash;

    public Material[] blend_materials;

    void Start()
    {
        create_blendmap_Fast();
    }

    private void OnEnable()
    {
        create_blendmap_Fast();
    }

    public void create_blendmap_Fast()
    {
            if (TerrainGrassSimple.Terrain_ID == 0)
            {
                // ID 0 selects Terrain_1 with blendmap1 and blendnormalmap1, and ID 1 selects
                // Terrain_2 with the second pair.
                terraindata2 = Terrain_1.GetComponent<Terrain>().terrainData;
                blendnormalmap = blendnormalmap1;
                blendmap = blendmap1;
                Terrain_pose = Terrain_1.gameObject.transform.position;
        }
            if (TerrainGrassSimple.Terrain_ID == 1)
            {
                terraindata2 = Terrain_2.GetComponent<Terrain>().terrainData;
                blendnormalmap = blendnormalmap2;
                blendmap = blendmap2;
                Terrain_pose = Terrain_2.gameObject.transform.position;
        }

        // Copies the selected terrain's size, in world units, so the material vectors below can be
        // built from it.
        terraindata_Cash.x = terraindata2.size.x;
        terraindata_Cash.y = terraindata2.size.y;
        terraindata_Cash.z = terraindata2.size.z;


        for (int i = 0; i < blend_materials.Length; i++)
        {
            if (blend_materials[i] != null)
            {                          
                // Every property is guarded by HasProperty, so a material whose shader lacks a
                // property is simply skipped for that value.
                if (blend_materials[i].HasProperty("_terrainmapscale"))
                {
                    // Packs width, height and length into xyz and the terrain's world y position
                    // into w.
                    blend_materials[i].SetVector("_terrainmapscale", new Vector4(terraindata_Cash.x, terraindata_Cash.y, terraindata_Cash.z, Terrain_pose.y)); //Add Pose Y for blend_decal moving
                }
               
                if (blend_materials[i].HasProperty("_Blendmap"))
                {
                    blend_materials[i].SetTexture("_Blendmap", blendmap);
                }             
                if (blend_materials[i].HasProperty("_Blendnormalmap"))
                {
                    blend_materials[i].SetTexture("_Blendnormalmap", blendnormalmap);
                }
                
                // World units per blend-map texel along x and z. For example, a 1000-unit-wide
                // terrain with a 513-pixel blend map gives 1000 / 512 ≈ 1.95.
                Vector2 texscale = new Vector2(terraindata_Cash.x / (blendmap.width - 1), terraindata_Cash.z / (blendmap.height - 1));

                if (blend_materials[i].HasProperty("_terrainmappos"))
                {
                    // Packs the terrain origin's x and z into xy and the texel scale into zw.
                    blend_materials[i].SetVector("_terrainmappos", new Vector4(Terrain_pose.x, Terrain_pose.z, texscale.x, texscale.y));
                }
                if (blend_materials[i].HasProperty("_terrainmapscale"))
                {
                    blend_materials[i].SetVector("_terrainmapscale", new Vector4(terraindata_Cash.x, terraindata_Cash.y, terraindata_Cash.z, Terrain_pose.y));
                }
            }
        }
    }
}
