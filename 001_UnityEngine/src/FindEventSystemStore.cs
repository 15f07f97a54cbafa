/*
 * At startup, searches the active scene for an EventSystem and stores the first one in
 * foundEventSystem. It logs that object's input modules, or logs that none exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class FindEventSystemStore : MonoBehaviour
{
    public EventSystem foundEventSystem;
    void Start()
    {
        // Cleared first so that a failed search leaves null, which the check after the loop
        // reports.
        foundEventSystem = null;

        Scene activeScene = SceneManager.GetActiveScene();
        GameObject[] rootObjects = activeScene.GetRootGameObjects();
        // Roots are searched in the scene's order, and the loop stops at the first match, so any
        // later EventSystem is ignored.
        foreach (GameObject obj in rootObjects)
        {
            EventSystem es = FindEventSystemInHierarchy(obj);
            if (es != null)
            {
                foundEventSystem = es;
                Debug.Log("Найден EventSystem: " + es.gameObject.name);

                // Вывод компонентов InputModule на найденном объекте
                BaseInputModule[] inputModules = es.GetComponents<BaseInputModule>();
                foreach (var module in inputModules)
                {
                    Debug.Log("    InputModule: " + module.GetType().Name);
                }
                break;
            }
        }
        if (foundEventSystem == null)
        {
            Debug.Log("EventSystem не найден в сцене.");
        }
    }

    /// <summary>
    /// Рекурсивный поиск EventSystem в иерархии объекта.
    /// </summary>
    EventSystem FindEventSystemInHierarchy(GameObject obj)
    {
        // The search is depth-first: an object's own component wins over its children, and
        // children are tried in hierarchy order.
        EventSystem es = obj.GetComponent<EventSystem>();
        if (es != null) return es;

        foreach (Transform child in obj.transform)
        {
            es = FindEventSystemInHierarchy(child.gameObject);
            if (es != null) return es;
        }
        return null;
    }
}
