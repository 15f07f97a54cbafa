/*
 * Drives the player's extended global fog from the scene: it toggles the fog's blur, enables it
 * with this scene's sun object, and copies a scene reference fog's settings onto it. Each method
 * takes the PlayerController, so the component being changed belongs to the player and not to this
 * object. CopyParam_Fog also copies the reference's Advanced.sun. Whichever of CopyParam_Fog and
 * Global_FogExtended_ON runs last decides the sun object.
 */
using UnityEngine;

public class Scene_Effect : MonoBehaviour
{
    /// <summary>
    /// Template fog placed in the scene; its settings are only read, in CopyParam_Fog.
    /// </summary>
    public GlobalFogExtended GlobalFog_Ref;
    /// <summary>
    /// Overwritten with the player's fog on every CopyParam_Fog call, so any value assigned in the
    /// inspector is replaced there.
    /// </summary>
    public GlobalFogExtended GlobalFog_Target;
    //экстэндед фог нужен для корректной работы системы на разных сценах
    public GameObject Sun_GO;

    void Start()
    {
        
    }

    public void Blur_Fog_On(PlayerController PlayerCont)
    {
        PlayerCont.Global_FogExtended.Blur_On();
    }
    public void Blur_Fog_Off(PlayerController PlayerCont)
    {
        PlayerCont.Global_FogExtended.Blur_Off();
    }
    public void Global_FogExtended_ON(PlayerController PlayerCont)
    {
        // The sun is assigned before the component is enabled, so the fog already has this scene's
        // sun when it starts running.
        PlayerCont.Global_FogExtended.Advanced.sun = Sun_GO;
        PlayerCont.Global_FogExtended.enabled = true;
        // Called by method name, so the post-process object needs a component with a method named
        // Fog_Off. Renaming that method is not caught at compile time.
        PlayerCont.PostProcessControllerAnim_Comp.SendMessage("Fog_Off");
    }

    public void CopyParam_Fog(PlayerController PlayerCont)
    {
        // Remembers which player fog was last written to, then copies the reference's fields onto
        // it one by one.
        GlobalFog_Target = PlayerCont.Global_FogExtended;

        GlobalFog_Target.distanceFog = GlobalFog_Ref.distanceFog;
        GlobalFog_Target.excludeFarPixels = GlobalFog_Ref.excludeFarPixels;
        GlobalFog_Target.useRadialDistance = GlobalFog_Ref.useRadialDistance;
        GlobalFog_Target.heightFog = GlobalFog_Ref.heightFog;
        GlobalFog_Target.height = GlobalFog_Ref.height;
        GlobalFog_Target.heightDensity = GlobalFog_Ref.heightDensity;
        GlobalFog_Target.startDistance = GlobalFog_Ref.startDistance;
        GlobalFog_Target.GrayScale = GlobalFog_Ref.GrayScale;
        GlobalFog_Target.ColorFog = GlobalFog_Ref.ColorFog;
        GlobalFog_Target.ColorSun = GlobalFog_Ref.ColorSun;
        
        GlobalFog_Target.NoiseTex = GlobalFog_Ref.NoiseTex;
        GlobalFog_Target.BlueNoise = GlobalFog_Ref.BlueNoise;
        GlobalFog_Target.NoiseLevel = GlobalFog_Ref.NoiseLevel;
        GlobalFog_Target.NoiseTile = GlobalFog_Ref.NoiseTile;
        GlobalFog_Target.NoiseDistort = GlobalFog_Ref.NoiseDistort;

        GlobalFog_Target.Gradient = GlobalFog_Ref.Gradient;
        GlobalFog_Target.Gradient_Col_1 = GlobalFog_Ref.Gradient_Col_1;
        GlobalFog_Target.Gradient_Col_2 = GlobalFog_Ref.Gradient_Col_2;
        GlobalFog_Target.GradientContrast = GlobalFog_Ref.GradientContrast;

        GlobalFog_Target.SmallParticles = GlobalFog_Ref.SmallParticles;

        GlobalFog_Target.Advanced.UseScattering = GlobalFog_Ref.Advanced.UseScattering;
        // This replaces any sun set earlier by Global_FogExtended_ON with the reference fog's sun.
        GlobalFog_Target.Advanced.sun = GlobalFog_Ref.Advanced.sun;
        GlobalFog_Target.Advanced.Turbidity = GlobalFog_Ref.Advanced.Turbidity;
        GlobalFog_Target.Advanced.WorldScale = GlobalFog_Ref.Advanced.WorldScale;
        GlobalFog_Target.Advanced.Rayleigh = GlobalFog_Ref.Advanced.Rayleigh;
        GlobalFog_Target.Advanced.ScatteringSize = GlobalFog_Ref.Advanced.ScatteringSize;
        GlobalFog_Target.Advanced.ScatteringIntensity = GlobalFog_Ref.Advanced.ScatteringIntensity;
        GlobalFog_Target.Advanced.Bias = GlobalFog_Ref.Advanced.Bias;
        GlobalFog_Target.Advanced.contrast = GlobalFog_Ref.Advanced.contrast;
        GlobalFog_Target.Advanced.luminance = GlobalFog_Ref.Advanced.luminance;
        GlobalFog_Target.Advanced.lumaAmount = GlobalFog_Ref.Advanced.lumaAmount;
        GlobalFog_Target.Advanced.Falloff = GlobalFog_Ref.Advanced.Falloff;
        GlobalFog_Target.Advanced.BoostColor = GlobalFog_Ref.Advanced.BoostColor;

        // Material is a reference type, so both fog components then point to one material
        // instance.
        GlobalFog_Target.fogMaterial = GlobalFog_Ref.fogMaterial;
    }

}
