/*
 * Builds trigger colliders at runtime for each terrain tree instance whose prototype prefab is
 * named treePrefabName. Start looks up that prototype index once. It then creates one child object
 * under the terrain per matching instance. Each gets a Bush_Sound, wired to this component's
 * shared AudioSource, clips and transform, and a trigger sphere of the set radius.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class AddCollidersToTrees : MonoBehaviour
{
    public Terrain terrain;
    public string treePrefabName;
    public float radius = 0.6f;
    public AudioSource _Sound;
    public AudioClip[] _SoundClip;
    public Transform _Tr;

    public Bush_Sound Bush_Sound_Comp;

    void Start()
    {
        if (terrain == null)
        {
            Debug.LogError("Terrain не указан!");
            return;
        }

        TerrainData tData = terrain.terrainData;
        TreePrototype[] treePrototypes = tData.treePrototypes;

        // -1 marks no match. The loop stops at the first prototype with that prefab name, so a
        // later prototype with the same name is never used.
        int targetTreeIndex = -1;
        for (int i = 0; i < treePrototypes.Length; i++)
        {
            if (treePrototypes[i].prefab.name == treePrefabName)
            {
                targetTreeIndex = i;
                break;
            }
        }

        if (targetTreeIndex == -1)
        {
            Debug.LogError("Дерево с именем '" + treePrefabName + "' не найдено среди префабов Terrain.");
            return;
        }

        foreach (TreeInstance t in tData.treeInstances)
        {
            if (t.prototypeIndex == targetTreeIndex)
            {
                // Tree positions are normalized 0..1 across the terrain. For example, (0.5, 0,
                // 0.25) on a 1000×600×1000 terrain at the origin gives world (500, 0, 250).
                Vector3 worldPos = Vector3.Scale(t.position, tData.size) + terrain.transform.position;

                GameObject colliderObj = new GameObject("TreeCollider");
                colliderObj.transform.position = worldPos;
                colliderObj.transform.parent = terrain.gameObject.transform;
                colliderObj.layer = 9;

               
                // Generated Bush_Sound components keep RandomOff and SpiderContact false, so none
                // is switched off at start. Bush_Sound_Comp ends up pointing at the last one
                // created.
                colliderObj.AddComponent<Bush_Sound>();
                Bush_Sound_Comp = colliderObj.GetComponent<Bush_Sound>();
                Bush_Sound_Comp._Sound = _Sound;
                Bush_Sound_Comp._SoundClip = _SoundClip;
                Bush_Sound_Comp._Tr = _Tr;


                SphereCollider col = colliderObj.AddComponent<SphereCollider>();
                col.radius = radius;
                col.isTrigger = true;
                
                
            }
        }
    }
}
