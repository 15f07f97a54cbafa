// Stand-in for the Unity engine's coroutine types: Coroutine, the yield instructions and AsyncOperation.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool nested;
        internal bool done;
        internal bool waitingForChild;
        internal int lastStepFrame = -1;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float waitUntil = -1f;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (waitUntil < 0f)
                {
                    waitUntil = Time.realtimeSinceStartup + waitTime;
                }
                bool waiting = Time.realtimeSinceStartup < waitUntil;
                if (!waiting)
                {
                    waitUntil = -1f;
                }
                return waiting;
            }
        }

        public override void Reset()
        {
            waitUntil = -1f;
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !predicate(); }
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return predicate(); }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool allowActivation = true;

        public bool isDone { get; internal set; }

        public bool allowSceneActivation
        {
            get { return allowActivation; }
            set { allowActivation = value; }
        }

        /// <summary>
        /// A handler added after Complete has run is never called here. Unity calls such a handler
        /// straight away.
        /// </summary>
        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            if (isDone)
            {
                return;
            }
            isDone = true;
            if (completed != null)
            {
                completed(this);
            }
        }
    }
}
