using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Only switched on and off by the game (the menu's vignette); it has no settings the game reads.
    /// </summary>
    [Serializable]
    public class VignetteModel : PostProcessingModel
    {
        // The game sets no settings of this effect, so there is nothing to reset.
        public override void Reset()
        {
        }
    }
}
