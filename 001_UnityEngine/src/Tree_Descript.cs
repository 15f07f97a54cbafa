using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class Tree_Descript : MonoBehaviour
{
    /// <summary>
    /// Serialized so the originals stay saved with the scene until Restore. Each Save clears it
    /// first.
    /// </summary>
    [SerializeField]
    private List<GameObject> originalPrefabs = new List<GameObject>();
    public string[] Descript_Help;
    public Terrain terrain;
    public int[] targetPrototypeIndices;
    public GameObject[] replacementPrefabs;

    /// <summary>
    /// Prefabs are swapped on a fetched prototype array, which takes effect only once it is
    /// assigned back to terrainData.
    /// </summary>
    [ContextMenu("Save Originals And Replace")]
    private void SaveAndReplace()
    {
        // Проверяем, назначен ли terrain, и если нет, находим его
        if (terrain == null)
        {
            terrain = GetComponent<Terrain>();
        }
        if (terrain == null)
        {
            return;
        }

        // Получаем текущие прототипы деревьев
        TreePrototype[] prototypes = terrain.terrainData.treePrototypes;

        if (originalPrefabs.Count > 0)
        {
            RestoreOriginals();
            prototypes = terrain.terrainData.treePrototypes;
        }
        // Очищаем список оригиналов перед сохранением новых
        originalPrefabs.Clear();
        // Проходим по выбранным индексам
        foreach (int index in targetPrototypeIndices)
        {
            // Out-of-range indices are skipped silently. The replacement is chosen by prototype
            // index, not list position: indices {2, 5} with two replacements give 2 % 2 = 0 and 5
            // % 2 = 1.
            if (index >= 0 && index < prototypes.Length)
            {
                // Сохраняем оригинальный префаб
                originalPrefabs.Add(prototypes[index].prefab);
                // Заменяем префаб на новый (циклически, если префабов меньше)
                prototypes[index].prefab = replacementPrefabs.Length > 0 ? replacementPrefabs[index % replacementPrefabs.Length] : null;
            }
        }

        // Обновляем прототипы в terrainData
        terrain.terrainData.treePrototypes = prototypes;
        Debug.Log("Оригиналы сохранены в public-список, можно вернуть позже.");
    }

    [ContextMenu("Restore Originals")]
    private void RestoreOriginals()
    {
        // Проверяем, назначен ли terrain, и если нет, находим его
        if (terrain == null)
        {
            terrain = GetComponent<Terrain>();
        }
        if (terrain == null)
        {
            return;
        }

        // Получаем текущие прототипы деревьев
        TreePrototype[] prototypes = terrain.terrainData.treePrototypes;

        // Восстанавливаем оригинальные префабы по индексам
        for (int i = 0; i < targetPrototypeIndices.Length && i < originalPrefabs.Count; i++)
        {
            // Originals are paired by position with the index list, so that list must stay
            // unchanged between Save and Restore.
            int index = targetPrototypeIndices[i];
            if (index >= 0 && index < prototypes.Length)
            {
                prototypes[index].prefab = originalPrefabs[i];
            }
        }

        // Обновляем прототипы в terrainData
        terrain.terrainData.treePrototypes = prototypes;
        originalPrefabs.Clear();
        Debug.Log("Оригиналы восстановлены.");
    }

    [ContextMenu("Log Tree Indexes")]
    private void LogTreeIndexes()
    {
        // Проверяем, назначен ли terrain, и если нет, находим его
        if (terrain == null)
        {
            terrain = GetComponent<Terrain>();
        }
        if (terrain == null)
        {
            return;
        }

        // Получаем текущие прототипы деревьев
        TreePrototype[] prototypes = terrain.terrainData.treePrototypes;

        // Выводим индексы и названия префабов деревьев для отладки
        for (int i = 0; i < prototypes.Length; i++)
        {
            // Prototypes without a prefab are logged as "null".
            Debug.Log($"Index {i} → {prototypes[i].prefab?.name ?? "null"}");
        }
    }
}
