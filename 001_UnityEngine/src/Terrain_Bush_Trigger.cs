/*
 * At Start, places an invisible trigger sphere, tagged SnowTerrain on layer 11, at every tree
 * instance of the active terrain, grouped under a new BushColliders object; with no active terrain
 * nothing is created.
 */
using UnityEngine;

public class Terrain_Bush_Trigger : MonoBehaviour
{
    public float ScaleLevel = 0.6f;

    void Start()
    {
        Terrain terrain = Terrain.activeTerrain;
        if (terrain == null)
        {
            return;
        }

        TerrainData data = terrain.terrainData;
        GameObject treeColliderParent = new GameObject("BushColliders");

        foreach (TreeInstance tree in data.treeInstances)
        {
            GameObject treePrefab = data.treePrototypes[tree.prototypeIndex].prefab;
            // Tree positions are normalized to 0..1; terrain size (1000, 600, 1000) at the origin
            // maps (0.5, 0, 0.25) to (500, 0, 250).
            Vector3 worldPos = Vector3.Scale(tree.position, data.size) + terrain.transform.position;

            GameObject triggerObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            triggerObj.transform.position = worldPos;
            triggerObj.transform.localScale = new Vector3(ScaleLevel, ScaleLevel, ScaleLevel);
            triggerObj.GetComponent<SphereCollider>().isTrigger = true;
            triggerObj.name = "Bush_Collider";
            triggerObj.GetComponent<MeshRenderer>().enabled = false;

            triggerObj.transform.parent = treeColliderParent.transform;

            //Tag
            triggerObj.tag = "SnowTerrain";
            triggerObj.layer = 11;
        }
    }
}
