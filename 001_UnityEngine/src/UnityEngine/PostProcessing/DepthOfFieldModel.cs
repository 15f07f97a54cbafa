using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class DepthOfFieldModel : PostProcessingModel
    {
        /// <summary>
        /// A copy comes out of settings; assign it back for a change to count.
        /// </summary>
        [Serializable]
        public struct Settings
        {
            [Tooltip("Distance to the point of focus.")]
            public float focusDistance;

            [Range(0.05f, 32f), Tooltip("Ratio of aperture (f-stop); the smaller, the shallower the focus.")]
            public float aperture;

            [Range(1f, 300f), Tooltip("Distance between the lens and the film; the larger, the shallower the focus.")]
            public float focalLength;

            /// <summary>
            /// Strength of the blur outside the focus, 0 to 1; the killer view ramps it up and down.
            /// </summary>
            [Range(0f, 1f), Tooltip("Blur Size")]
            public float blurSize;

            public static Settings defaultSettings
            {
                get
                {
                    return new Settings
                    {
                        focusDistance = 10f,
                        aperture = 5.6f,
                        focalLength = 50f,
                        blurSize = 1f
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

        public override void Reset()
        {
            m_Settings = Settings.defaultSettings;
        }
    }
}
