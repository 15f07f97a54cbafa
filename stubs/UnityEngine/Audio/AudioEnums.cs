// Stand-in for the Unity engine's audio enums and AudioSettings: the values the game names.
namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Logarithmic = 0,
        Linear = 1
    }

    public enum AudioSourceCurveType
    {
        CustomRolloff = 0,
        SpatialBlend = 1,
        ReverbZoneMix = 2
    }

    public enum FFTWindow
    {
        Rectangular = 0,
        Triangle = 1
    }

    public static class AudioSettings
    {
        // The mixer's rate on a usual desktop output; there is no output device here.
        public static int outputSampleRate
        {
            get { return 48000; }
        }
    }
}
