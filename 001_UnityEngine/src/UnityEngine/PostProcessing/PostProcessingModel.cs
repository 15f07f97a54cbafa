using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Base of every effect model in a profile: the effect's on/off switch and the reset of its
    /// settings to their defaults. Reset leaves enabled as it is.
    /// </summary>
    [Serializable]
    public abstract class PostProcessingModel
    {
        [SerializeField]
        bool m_Enabled;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public abstract void Reset();
    }
}
