using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class AmbientOcclusionModel : PostProcessingModel
    {
        /// <summary>
        /// As with the other models, settings hands out a copy: change it and assign it back.
        /// </summary>
        [Serializable]
        public struct Settings
        {
            /// <summary>
            /// Thin shadows, set by the menu only at the highest quality (0).
            /// </summary>
            [Tooltip("Thin shadows at the highest quality.")]
            public bool tonkShadow;

            public static Settings defaultSettings
            {
                get
                {
                    return new Settings
                    {
                        tonkShadow = false
                    };
                }
            }
        }

        [SerializeField]
        Settings m_Settings = Settings.defaultSettings;

        public Settings settings
        {
            get { return m_Settings; }
            set { m_Settings = value; }
        }

        /// <summary>
        /// The menu's quality id, 0 the highest; the effect works at that level from then on.
        /// </summary>
        public int quality { get; private set; }

        public void SwitchQuality(int Quality_ID)
        {
            quality = Quality_ID;
        }

        public override void Reset()
        {
            m_Settings = Settings.defaultSettings;
        }
    }
}
