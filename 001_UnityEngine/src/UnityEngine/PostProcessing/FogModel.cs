/*
 * Stores serializable settings for a fog effect that also carries blur, a skybox texture and
 * level, and two overlay textures (WaterDropTexture and ShlemTexture), each with its own level.
 * The model fills m_Settings from defaultSettings when constructed, exposes it through the
 * settings property, and Reset restores the defaults.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class FogModel : PostProcessingModel
    {
        [Serializable]
        public struct Settings
        {
            [Range(0f, 1f), Tooltip("BlurFog")]
            public float BlurFog;
            [Tooltip("Should the fog affect the skybox?")]
            public bool excludeSkybox;
            [Tooltip("Should the fog affect the skybox  ?")]
            public bool FogDraw;
            [Tooltip("SkyBoxTex")]
            public Texture SkyBoxTex;
            [Range(0f, 1f), Tooltip("SkyBoxLevel")]
            public float SkyBoxLevel;
            [Tooltip("WaterDrop Texture")]
            public Texture2D WaterDropTexture;

            [Range(0f, 1f), Tooltip("Water Drop Level")]
            public float WaterDropLevel;

            [Tooltip("ShlemGlass Texture")]
            public Texture2D ShlemTexture;

            [Range(0f, 1f), Tooltip("ShlemGlass Level")]
            public float ShlemLevel;
            /// <summary>
            /// Both flags start true and every texture starts null; every level starts at 0 except
            /// SkyBoxLevel, which starts at 1. A new struct is built on each read.
            /// </summary>
            public static Settings defaultSettings
            {
                get
                {
                    return new Settings
                    {
                        excludeSkybox = true,
                        FogDraw = true,
                        BlurFog = 0.0f,
                        SkyBoxLevel = 1.0f,
                        SkyBoxTex = null,
                        WaterDropTexture = null,
                        WaterDropLevel = 0.0f,
                        ShlemTexture = null,
                        ShlemLevel = 0.0f
                    };
                }
            }
        }

        [SerializeField]
        private Settings m_Settings = Settings.defaultSettings;

        /// <summary>
        /// Because Settings is a struct, make edits on a copy and then assign the whole value back.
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
