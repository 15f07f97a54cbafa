using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Switched on and off by the menu's reflections option, which also picks its quality.
    /// </summary>
    [Serializable]
    public class ScreenSpaceReflectionModel : PostProcessingModel
    {
        [Serializable]
        public struct Settings
        {
            public static Settings defaultSettings
            {
                get { return new Settings(); }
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
        /// The menu's quality id (1 or 2); the effect works at that level from then on.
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
