// Stand-in for the Unity engine's Animator: keeps the parameters the game sets; animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // No controller is loaded, so every parameter name is accepted. A trigger stays set until ResetTrigger,
        // since no transition consumes it.
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            bools.TryGetValue(name, out value);
            return value;
        }

        public void SetTrigger(string name)
        {
            bools[name] = true;
        }

        public void ResetTrigger(string name)
        {
            bools[name] = false;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            floats.TryGetValue(name, out value);
            return value;
        }

        public void SetLayerWeight(int layerIndex, float weight)
        {
        }
    }
}
