// Stand-in for the Unity engine's Collision details: one contact where the two colliders' boxes meet, the relative velocity, the body hit.
namespace UnityEngine
{
    public partial class Collision
    {
        // What the receiver's object gets when it meets the collider: the contact is the point of the collider's box
        // nearest the receiver's box centre, its normal points from there back to the receiver (up when they coincide),
        // and the relative velocity is the receiver's body's velocity less the collider's body's (zero for no body).
        internal Collision(Collider collider, Collider receiver) : this(collider)
        {
            Vector3 receiverCenter = receiver.bounds.center;
            Vector3 point = collider.bounds.ClosestPoint(receiverCenter);
            Vector3 normal = receiverCenter - point;
            normal = normal.sqrMagnitude > 0f ? normal.normalized : Vector3.up;
            contacts = new ContactPoint[] { new ContactPoint(point, normal) };
            relativeVelocity = BodyVelocity(receiver) - BodyVelocity(collider);
        }

        public ContactPoint[] contacts { get; private set; } = new ContactPoint[0];

        public Vector3 relativeVelocity { get; private set; }

        public Rigidbody rigidbody
        {
            get { return collider.attachedRigidbody; }
        }

        static Vector3 BodyVelocity(Collider collider)
        {
            Rigidbody body = collider.attachedRigidbody;
            return body != null ? body.velocity : Vector3.zero;
        }
    }

    public struct ContactPoint
    {
        internal ContactPoint(Vector3 point, Vector3 normal)
        {
            this.point = point;
            this.normal = normal;
        }

        public Vector3 point { get; }

        public Vector3 normal { get; }
    }
}
