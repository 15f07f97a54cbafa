/*
 * At startup, sets lightmapMode and then replaces the scene's lightmap set with one LightmapData
 * per texture in lightmaps, in the same order.
 */
using UnityEngine;

public class LightmapAssigner : MonoBehaviour
{
    public Texture2D[] lightmaps;
    public Texture2D[] directionMaps; // только если была включена генерация direction map

    public LightmapsMode lightmapMode = LightmapsMode.CombinedDirectional;

    void Start()
    {
        LightmapSettings.lightmapsMode = lightmapMode;

        LightmapData[] newLightmapData = new LightmapData[lightmaps.Length];

        for (int i = 0; i < lightmaps.Length; i++)
        {
            newLightmapData[i] = new LightmapData();
            newLightmapData[i].lightmapColor = lightmaps[i];

            // Direction maps are optional: a null or shorter array leaves the remaining entries
            // without one.
            if (directionMaps != null && directionMaps.Length > i)
            {
                newLightmapData[i].lightmapDir = directionMaps[i];
            }
        }

        LightmapSettings.lightmaps = newLightmapData;

        Debug.Log("Лайтмапы успешно назначены.");
    }
}
