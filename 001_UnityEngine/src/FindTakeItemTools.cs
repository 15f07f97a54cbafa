/*
 * Context-menu command that logs each active TakeItem with ToolUp set, linked to its object, and
 * then the total of all TakeItems found, ToolUp or not.
 */
using UnityEngine;

public class FindTakeItemTools : MonoBehaviour
{
    [ContextMenu("Find All ToolUp Items")]
    void FindAllToolUpItems()
    {
        TakeItem[] allItems = FindObjectsOfType<TakeItem>();
        foreach (TakeItem item in allItems)
        {
            if (item.ToolUp)
            {
                Debug.Log("ToolUp включён у объекта: " + item.gameObject.name, item.gameObject);
            }
        }
        Debug.Log($"Найдено {allItems.Length} объектов с компонентом TakeItem.");
    }
}
