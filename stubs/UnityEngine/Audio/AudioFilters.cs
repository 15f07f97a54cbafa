// Stand-in for the Unity engine's audio filter components: they keep their settings; filter nothing.
namespace UnityEngine
{
    public sealed class AudioLowPassFilter : Behaviour
    {
        public float cutoffFrequency { get; set; } = 5000f;
    }

    public sealed class AudioHighPassFilter : Behaviour
    {
        public float cutoffFrequency { get; set; } = 5000f;
    }

    public sealed class AudioReverbFilter : Behaviour
    {
    }
}
