// Stand-in for the GlobalFogExtended image effect (distance and height fog with scattering): keeps its settings; draws no fog.
using System;
using UnityEngine;

public class GlobalFogExtended : MonoBehaviour
{
    public bool distanceFog = true;
    public bool excludeFarPixels = true;
    public bool useRadialDistance;
    public bool heightFog = true;
    public float height = 1.0f;
    public float heightDensity = 2.0f;
    public float startDistance;

    public float GrayScale;
    public Color ColorFog = Color.white;
    public Color ColorSun = Color.white;

    public Texture2D NoiseTex;
    public Texture2D BlueNoise;
    public float NoiseLevel;
    public float NoiseTile = 1f;
    public float NoiseDistort;

    public bool Gradient;
    public Color Gradient_Col_1 = Color.white;
    public Color Gradient_Col_2 = Color.white;
    public float GradientContrast = 1f;

    public float SmallParticles;

    public float Global_Start;
    public float Global_End;
    public float Global_Dens;

    public AdvancedSettings Advanced = new AdvancedSettings();

    public Material fogMaterial;

    // The game's colour and contrast pass that blurs the fog (a game component with ColorCor, set in the
    // inspector). The stand-in can't name the game's class, so the reference is bound when used.
    public dynamic Contrast_Shader_FogBlur;

    // Switch the fog blur on and off: nothing is drawn.
    public void Blur_On()
    {
    }

    public void Blur_Off()
    {
    }

    [Serializable]
    public class AdvancedSettings
    {
        public bool UseScattering;
        public GameObject sun;
        public float Turbidity = 1f;
        public float WorldScale = 1f;
        public float Rayleigh = 1f;
        public float ScatteringSize = 1f;
        public float ScatteringIntensity = 1f;
        public float Bias;
        public float contrast = 1f;
        public float luminance = 1f;
        public float lumaAmount = 1f;
        public float Falloff = 1f;
        public float BoostColor = 1f;
    }
}
