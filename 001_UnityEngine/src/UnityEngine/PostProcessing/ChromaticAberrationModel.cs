/*
 * Stores serializable settings for a post-processing effect that groups chromatic aberration with
 * vignette, tonemapping, saturation, brightness, black-screen, sharpen and color-correction
 * values. The model keeps one Settings value. It fills that value from defaultSettings when
 * constructed, replaces it through the settings property, and restores the defaults in Reset.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class ChromaticAberrationModel : PostProcessingModel
    {
        [Serializable]
        public struct Settings
        {
            [Tooltip("Shift the hue of chromatic aberrations.")]
            
            public Texture2D spectralTexture;

            /// <summary>
            /// Range only bounds the Inspector slider; nothing here clamps values that are set from
            /// code.
            /// </summary>
            [Range(0f, 1f), Tooltip("Amount of tangential distortion.")]
            public float intensity;
            [Range(0f, 1f), Tooltip("My Vignette Intensity.")]
            public float MyVignetteIntens;
            [Tooltip("Vignette  Noise")]
            public Texture2D Vignette_Noise;
            [Range(0f, 5f), Tooltip("My Tonemapping.")]
            public float MyTonemapping;

            [Range(0f, 5f), Tooltip("My Saturate.")]
            public float MySaturate;
            [Range(0f, 5f), Tooltip("Brightness.")]
            public float Brightness;
            [Range(0f, 1f), Tooltip("BlackScreen.")]
            public float BlackScreen;
            [Range(0f, 1f), Tooltip("Sharpen.")]
            public float Sharpen;
            [Tooltip("Color Correction for other level")]
            public Color Color_Correction;

            /// <summary>
            /// Builds a new struct on every read, so callers never share state; the textures start
            /// null and Color_Correction starts with every channel at 1.
            /// </summary>
            public static Settings defaultSettings
            {
                get
                {
                    return new Settings
                    {

                        spectralTexture = null,
                        intensity = 0.1f,
                        MyVignetteIntens = 0.5f,
                        Vignette_Noise = null,
                        MyTonemapping = 2.0f,
                        MySaturate = 1.0f,
                        Brightness = 1.0f,
                        BlackScreen = 0f,
                        Sharpen = 1f,
                        Color_Correction = new Color(1f, 1f, 1f, 1f)
                    };
                }
            }
        }

        [SerializeField]
        private Settings m_Settings = Settings.defaultSettings;

        /// <summary>
        /// Settings is a struct, so the getter returns a copy: a field changed on it does not reach
        /// the model until the whole value is assigned back through the setter.
        /// </summary>
        public Settings settings
        {
            get { return m_Settings; }
            set { m_Settings = value; }
        }

        public override void Reset()
        {
            m_Settings = Settings.defaultSettings;
        }
    }
}
