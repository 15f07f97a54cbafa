// Stand-in for the Unity engine's Collider and Collision: no physics; the engine host says when two colliders meet.
namespace UnityEngine
{
    public partial class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool isTrigger { get; set; }
    }

    public partial class Collision
    {
        internal Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }
}
