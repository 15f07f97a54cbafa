using UnityEngine;

/// <summary>
/// Spawns the assigned prefab as a child at this object's origin with identity rotation and unit
/// scale, one per instance on Start.
/// </summary>
public class Tree_Instance_Collider : MonoBehaviour
{
    [Header("Префаб для спавна")]
    public GameObject prefabToSpawn;

    void Start()
    {
        if (prefabToSpawn != null)
        {
            GameObject spawnedObject = Instantiate(prefabToSpawn);                      // Создаем экземпляр префаба
            spawnedObject.transform.SetParent(transform);                               // Делаем дочерним этому объекту

            spawnedObject.transform.localPosition = Vector3.zero;                       // Дополнительно: позиционируем в точке спавна родителя
            spawnedObject.transform.localRotation = Quaternion.identity;                // Устанавливаем относительную ротацию
            spawnedObject.transform.localScale = Vector3.one;                           // Устанавливаем масштаб (1:1 относительно родителя)
        }
        else
        {
            Debug.LogWarning("Prefab не назначен в инспекторе!");
        }
    }
}
