// Stand-in for the Unity engine's UnityEvent: listeners added from code, called in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        // Listeners added at run time are not serialized, so a clone starts without them (as in the engine).
        [NonSerialized]
        internal List<Delegate> listeners = new List<Delegate>();

        // A copy, so a listener may add or remove listeners while the event runs.
        internal Delegate[] Calls()
        {
            return listeners == null ? new Delegate[0] : listeners.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (Delegate call in Calls())
            {
                ((UnityAction)call)();
            }
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in Calls())
            {
                ((UnityAction<T0>)call)(arg0);
            }
        }
    }
}
