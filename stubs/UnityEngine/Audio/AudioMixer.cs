// Stand-in for the Unity engine's AudioMixer: takes the exposed parameters set on it; mixes nothing.

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        // Every name counts as an exposed parameter.
        public bool SetFloat(string name, float value)
        {
            return true;
        }
    }
}
