/*
 * Editor context-menu helpers that gather scene lights with no cookie into the inspector arrays;
 * one of them also gives point lights customCookie.
 */
using UnityEngine;

public class Cookie_Finder : MonoBehaviour
{
    public Cubemap customCookie; // Загрузите самостоятельно или сгенерируйте программно
    public Light[] assignedLights; 
    public Light[] assignedLights_Non; 
    public Light[] SpotNo_Cookie; 
    /// <summary>
    /// Only point lights without a cookie are picked. Once a non-null customCookie has been
    /// assigned, a second run finds none and empties assignedLights.
    /// </summary>
    [ContextMenu("_Find_PointLights")]
    void Find_PointLights()
    {
        // Сбор всех точечных источников
        Light[] allLights = FindObjectsOfType<Light>();
        assignedLights = System.Array.FindAll(allLights, light => 
            light.type == LightType.Point && light.cookie == null);
        
        // Назначение куки
        foreach (var light in assignedLights)
        {
            light.cookie = customCookie;
        }
    }

    /// <summary>
    /// Uses the same filter as the command above but assigns nothing, so it lists what that command
    /// would change.
    /// </summary>
    [ContextMenu("_Find_NonCookie")]
    void Find_PointLights_NonCookie()
    {
        // Сбор всех точечных источников
        Light[] allLights = FindObjectsOfType<Light>();
        assignedLights_Non = System.Array.FindAll(allLights, light =>
            light.type == LightType.Point && light.cookie == null
            );
    }

    /// <summary>
    /// Records spot lights that have no cookie; no cookie is assigned to them.
    /// </summary>
    [ContextMenu("_Find_Spot")]
    void Find_Spot()
    {
        // Сбор всех прожекторов
        Light[] allLights = FindObjectsOfType<Light>();
        SpotNo_Cookie = System.Array.FindAll(allLights, light =>
            light.type == LightType.Spot && light.cookie == null);
        

    }
}
