// Stand-in for the Timeline package's SignalEmitter and SignalAsset: a marker that names the signal it sends.
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class SignalAsset : Object
    {
    }

    public class SignalEmitter : Object, INotification
    {
        public SignalAsset asset { get; set; }
    }
}
