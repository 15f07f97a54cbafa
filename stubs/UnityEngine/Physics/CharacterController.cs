// Stand-in for the Unity engine's CharacterController: Move shifts the transform by the motion; nothing blocks it (no physics).
namespace UnityEngine
{
    public enum CollisionFlags
    {
        None = 0,
        Below = 4
    }

    public class CharacterController : Collider
    {
        public float height { get; set; } = 2f;

        public float radius { get; set; } = 0.5f;

        public Vector3 center { get; set; }

        public float stepOffset { get; set; } = 0.3f;

        public float skinWidth { get; set; } = 0.08f;

        // Rule: grounded when the last Move went down (a negative y part), as if a floor were always just under the feet.
        public bool isGrounded { get; private set; }

        // The last move divided by the frame's deltaTime.
        public Vector3 velocity { get; private set; }

        // Moves by the motion unless the controller is off; says Below when the move went down (see isGrounded).
        public CollisionFlags Move(Vector3 motion)
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return CollisionFlags.None;
            }
            transform.position += motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            isGrounded = motion.y < 0f;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }

        // The box around the upright capsule.
        internal override Bounds WorldBounds()
        {
            return WorldBox(center, CapsuleSize(radius, height));
        }
    }

    // What OnControllerColliderHit receives: the collider touched while moving and where (see EngineHost.ControllerHit).
    public class ControllerColliderHit
    {
        internal ControllerColliderHit(Collider collider, Vector3 point, Vector3 normal)
        {
            this.collider = collider;
            this.point = point;
            this.normal = normal;
        }

        public Collider collider { get; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Vector3 point { get; }

        public Vector3 normal { get; }
    }
}
