// Stand-in for the Unity engine's AudioClip: a name and a length in samples; holds no sound.
namespace UnityEngine
{
    public enum AudioType
    {
        UNKNOWN = 0,
        MPEG = 13
    }

    public sealed class AudioClip : Object
    {
        int sampleCount;
        int sampleRate;

        // The length in seconds, from the samples and their rate.
        public float length
        {
            get { return sampleRate > 0 ? (float)sampleCount / sampleRate : 0f; }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.sampleCount = lengthSamples;
            clip.sampleRate = frequency;
            return clip;
        }
    }
}
