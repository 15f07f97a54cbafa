// Stand-in for the Unity engine's AudioMixer: keeps the exposed parameters set on it; mixes nothing.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        // Every name counts as an exposed parameter once it is set.
        Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }
    }
}
