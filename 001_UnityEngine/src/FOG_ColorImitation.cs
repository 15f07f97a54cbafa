/*
 * Pushes a fog-imitation color to the global shader property _Global_FogColorImitation. Awake
 * resets it to white first, while OnValidate re-sends the inspector value and sets
 * _BlackStartScreen_Glob to 1 during editing. Two context-menu actions copy the scene's three
 * ambient colors into ColorAmbient_1 to _3 and write them back.
 */
using UnityEngine;

public class FOG_ColorImitation : MonoBehaviour
{
    public string Descript;

    public Color FogColorImitation = Color.white;
    public Color ColorAmbientOnce = Color.white;
    [Header("  Color Ambient _____________________________________________________________")]
    public Color ColorAmbient_1 = Color.white;
    public Color ColorAmbient_2 = Color.white;
    public Color ColorAmbient_3 = Color.white;

    private bool initialized;

    private void Awake()
    {
        FogColorImitation = Color.white;
        Shader.SetGlobalColor("_Global_FogColorImitation", FogColorImitation);
    }

    private void OnValidate()
    {
        Shader.SetGlobalFloat("_BlackStartScreen_Glob", 1);
        Shader.SetGlobalColor("_Global_FogColorImitation", FogColorImitation);
    }

    void OnSceneLoaded()
    {           
        // initialized lets this push the color only once per component.
        if(initialized)
        {           
            return;
        }

        initialized = true;
        Shader.SetGlobalColor("_Global_FogColorImitation", FogColorImitation);     
    }

    private void OnEnable()
    {
    }

    [ContextMenu("_Save_Color_Ambient")]
    void Save_Color_Ambient()
    {
        // Sky, equator and ground map to slots 1, 2 and 3, the same order Set_Color_Ambient writes
        // back.
        ColorAmbient_1 = RenderSettings.ambientSkyColor;
        ColorAmbient_2 = RenderSettings.ambientEquatorColor;
        ColorAmbient_3 = RenderSettings.ambientGroundColor;
    }

    [ContextMenu("_Set_Color_Ambient")]
    void Set_Color_Ambient()
    {
        RenderSettings.ambientSkyColor = ColorAmbient_1;
        RenderSettings.ambientEquatorColor = ColorAmbient_2;
        RenderSettings.ambientGroundColor = ColorAmbient_3;
    }

}
