// Stand-in for the Unity engine's NavMeshAgent: keeps the destination and settings; nothing walks, so the agent stays where the game puts it.
namespace UnityEngine.AI
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3 destinationValue;

        // Setting a destination gives the agent a path there (the whole world counts as walkable).
        public Vector3 destination
        {
            get { return destinationValue; }
            set
            {
                destinationValue = value;
                hasPath = true;
            }
        }

        public bool hasPath { get; private set; }

        public NavMeshPathStatus pathStatus
        {
            get { return NavMeshPathStatus.PathComplete; }
        }

        public float speed { get; set; } = 3.5f;

        public float angularSpeed { get; set; } = 120f;

        public float acceleration { get; set; } = 8f;

        public float stoppingDistance { get; set; }

        public float baseOffset { get; set; }

        public int agentTypeID { get; set; }

        public bool updateRotation { get; set; } = true;

        public Vector3 velocity { get; set; }

        // Full speed straight at the destination while the agent has a path and is farther than the stopping distance; zero otherwise.
        public Vector3 desiredVelocity
        {
            get
            {
                if (!hasPath || !isActiveAndEnabled)
                {
                    return Vector3.zero;
                }
                Vector3 toDestination = destinationValue - transform.position;
                if (toDestination.magnitude <= stoppingDistance)
                {
                    return Vector3.zero;
                }
                return toDestination.normalized * speed;
            }
        }

        // No agent walks onto a link, so it is never on one.
        public bool isOnOffMeshLink
        {
            get { return false; }
        }

        public OffMeshLinkData currentOffMeshLinkData
        {
            get { return default(OffMeshLinkData); }
        }

        public void CompleteOffMeshLink()
        {
        }
    }

    // The link an agent is crossing; endPos is where it comes out.
    public struct OffMeshLinkData
    {
        public Vector3 endPos { get; }
    }

    public class OffMeshLink : Behaviour
    {
        public bool activated { get; set; } = true;
    }

    public class NavMeshObstacle : Behaviour
    {
    }
}
