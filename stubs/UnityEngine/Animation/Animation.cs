// Stand-in for the Unity engine's legacy Animation, AnimationState and AnimationClip: they keep the speed set per clip.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
    }

    public sealed class AnimationState
    {
        public float speed { get; set; } = 1f;
    }

    public sealed class Animation : Behaviour
    {
        // Clips live in assets that aren't here, so a state is made for any clip name on first use.
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!states.TryGetValue(name, out state))
                {
                    state = new AnimationState();
                    states[name] = state;
                }
                return state;
            }
        }
    }
}
