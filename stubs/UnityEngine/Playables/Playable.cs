// Stand-in for the Unity engine's PlayableGraph and Playable: the director's graph, whose speed scales its time.
namespace UnityEngine.Playables
{
    public struct PlayableGraph
    {
        readonly PlayableDirector director;

        internal PlayableGraph(PlayableDirector director)
        {
            this.director = director;
        }

        public Playable GetRootPlayable(int index)
        {
            return new Playable(director);
        }
    }

    public struct Playable
    {
        readonly PlayableDirector director;

        internal Playable(PlayableDirector director)
        {
            this.director = director;
        }

        // Speed 0 holds the timeline where it is without stopping it; a graph that isn't playing ignores it.
        public void SetSpeed(double value)
        {
            if (director != null)
            {
                director.SetSpeed(value);
            }
        }
    }
}
