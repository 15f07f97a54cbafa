using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Switched on and off by the menu's reflections option, which also picks its quality.
    /// </summary>
    [Serializable]
    public class ScreenSpaceReflectionModel : PostProcessingModel
    {
        /// <summary>
        /// The menu's quality id (1 or 2); the effect works at that level from then on.
        /// </summary>
        public int quality { get; private set; }

        public void SwitchQuality(int Quality_ID)
        {
            quality = Quality_ID;
        }

        // The game sets no settings of this effect, so there is nothing to reset.
        public override void Reset()
        {
        }
    }
}
