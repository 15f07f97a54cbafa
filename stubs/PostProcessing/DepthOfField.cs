// Stand-in for PostProcessing v2's DepthOfField settings: keeps the focus distance; blurs nothing.
using System;

namespace UnityEngine.Rendering.PostProcessing
{
    [Serializable]
    public sealed class DepthOfField : PostProcessEffectSettings
    {
        public FloatParameter focusDistance = new FloatParameter { value = 10f };
    }
}
