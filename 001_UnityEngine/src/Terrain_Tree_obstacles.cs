/*
 * Creates one copy of an obstacle prefab at the world position of each tree on a terrain,
 * optionally only for trees whose prototype prefab names appear in a list. The copies are parented
 * under this object and recorded so a second context-menu command can destroy them.
 */
using System.Collections.Generic;

using UnityEngine;


using UnityEngine.AI;

public class Terrain_Tree_obstacles : MonoBehaviour
{
    [Header("Terrain, с которого брать деревья")]
    public Terrain terrain;
    [Header("Префаб с NavMeshObstacle")]
    public GameObject obstaclePrefab;
    [Header("Имена деревьев, для которых спавнить препятствия (по точному совпадению)")]
    public List<string> allowedTreePrefabNames = new List<string>();

    [Header("Смещение по Y (над поверхностью)")]
    public float heightOffset = 0f;

    [Header("Созданные препятствия (для удаления)")]
    public List<GameObject> spawnedObstacles = new List<GameObject>();

    /// <summary>
    /// Создает препятствия NavMeshObstacle на позициях деревьев terrain.
    /// </summary>
    [ContextMenu("Spawn Obstacles From Terrain Trees")]
    void SpawnObstacles()
    {

        // Without both references, nothing is spawned and the list is left untouched.
        if (terrain == null || obstaclePrefab == null)
        {
            Debug.LogError("Terrain или obstaclePrefab не назначены!");
            return;
        }

        var terrainData = terrain.terrainData;
        var trees = terrainData.treeInstances;
        var treePrototypes = terrainData.treePrototypes;

        // Очистить список на всякий случай
        spawnedObstacles.Clear();

        int skippedTreesCount = 0;

        foreach (var tree in trees)
        {
            GameObject prefab = treePrototypes[tree.prototypeIndex].prefab;
            string prefabName = prefab.name;

            // Проверка точного совпадения имени
            if (allowedTreePrefabNames.Count > 0 && !allowedTreePrefabNames.Contains(prefabName))
            {
                skippedTreesCount++;
                continue;
            }

            // Tree positions are normalized to the terrain. With position (0.5, 0.2, 0.25), size
            // (1000, 600, 1000) and the terrain at the origin, the obstacle lands at (500, 120,
            // 250) before the height offset.
            Vector3 worldPos = Vector3.Scale(tree.position, terrainData.size) + terrain.transform.position;
            worldPos.y += heightOffset;

            GameObject obstacle = GameObject.Instantiate(obstaclePrefab, worldPos, Quaternion.identity, this.transform);
            spawnedObstacles.Add(obstacle);
        }

        Debug.Log($"Создано {spawnedObstacles.Count} препятствий NavMeshObstacle. Пропущено деревьев: {skippedTreesCount}");
    }


    /// <summary>
    /// Удаляет все созданные препятствия.
    /// </summary>
    [ContextMenu("Clear Spawned Obstacles")]
    void ClearObstacles()
    {
        foreach (var obs in spawnedObstacles)
        {
            // Null entries, such as objects already deleted, are skipped.
            if (obs != null)
                GameObject.DestroyImmediate(obs);
        }
        spawnedObstacles.Clear();
        Debug.Log("Все препятствия удалены.");
    }
}
