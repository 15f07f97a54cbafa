// Stand-in for the Unity engine's ParticleCollisionEvent and GetCollisionEvents: there is no physics, so no events.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct ParticleCollisionEvent
    {
        Vector3 m_Intersection;

        public Vector3 intersection
        {
            get { return m_Intersection; }
        }
    }

    public static class ParticlePhysicsExtensions
    {
        public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            return 0;
        }
    }
}
