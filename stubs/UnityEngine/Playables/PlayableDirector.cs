// Stand-in for the Unity engine's PlayableDirector: keeps its play state and time; evaluates no timeline.
namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused = 0,
        Playing = 1
    }

    public class PlayableDirector : Behaviour
    {
        // The time is worked out from the game clock when read: the time at the last start, seek or speed change,
        // and the clock at that moment. No timeline asset is loaded, so playing has no end.
        bool graphValid;
        double timeValue;
        float anchorTime;
        double graphSpeed = 1d;

        public PlayState state { get; private set; }

        public double time
        {
            get
            {
                if (state != PlayState.Playing)
                {
                    return timeValue;
                }
                return timeValue + (Time.time - anchorTime) * graphSpeed;
            }
            set
            {
                Reanchor();
                timeValue = value;
            }
        }

        public PlayableGraph playableGraph
        {
            get { return new PlayableGraph(graphValid ? this : null); }
        }

        // Starts the timeline, or goes on if it was paused.
        public void Play()
        {
            if (state == PlayState.Playing)
            {
                return;
            }
            if (!graphValid)
            {
                graphValid = true;
                graphSpeed = 1d;
            }
            state = PlayState.Playing;
            anchorTime = Time.time;
        }

        public void Pause()
        {
            if (state != PlayState.Playing)
            {
                return;
            }
            timeValue = time;
            state = PlayState.Paused;
        }

        public void Resume()
        {
            if (graphValid)
            {
                Play();
            }
        }

        // Ends the timeline and goes back to its start.
        public void Stop()
        {
            state = PlayState.Paused;
            graphValid = false;
            graphSpeed = 1d;
            timeValue = 0d;
        }

        internal void SetSpeed(double speed)
        {
            Reanchor();
            graphSpeed = speed;
        }

        void Reanchor()
        {
            if (state == PlayState.Playing)
            {
                timeValue = time;
                anchorTime = Time.time;
            }
        }
    }
}
