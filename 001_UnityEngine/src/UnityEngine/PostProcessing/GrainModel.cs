using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Only switched on and off by the game; it has no settings the game reads.
    /// </summary>
    [Serializable]
    public class GrainModel : PostProcessingModel
    {
        // The game sets no settings of this effect, so there is nothing to reset.
        public override void Reset()
        {
        }
    }
}
