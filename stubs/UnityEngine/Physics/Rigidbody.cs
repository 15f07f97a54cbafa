// Stand-in for the Unity engine's Rigidbody: keeps its settings and velocities; a force changes the velocity once, as its ForceMode says; nothing moves the body.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        Acceleration = 5
    }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        // The engine's bits for frozen position axes (x, y, z) and rotation axes (x, y, z).
        const int FreezePositionX = 2;
        const int FreezeRotationX = 16;

        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public float mass { get; set; } = 1f;

        public float drag { get; set; }

        public float angularDrag { get; set; } = 0.05f;

        public bool useGravity { get; set; } = true;

        public bool isKinematic { get; set; }

        public RigidbodyConstraints constraints { get; set; }

        public Vector3 centerOfMass { get; set; }

        // A force over one physics step (fixedDeltaTime) or an impulse, divided by the mass, or an acceleration: added to the velocity.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity = Freeze(velocity + Change(force, mode), FreezePositionX);
        }

        // The same for torque, with the mass standing in for the inertia (no inertia tensor is kept).
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            angularVelocity = Freeze(angularVelocity + Change(torque, mode), FreezeRotationX);
        }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            AddTorque(transform.TransformDirection(torque), mode);
        }

        // A push away from the explosion (its point lowered by upwardsModifier), fading linearly to nothing at the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode = ForceMode.Force)
        {
            Vector3 bodyPosition = transform.position;
            float distance = Vector3.Distance(bodyPosition, explosionPosition);
            if (explosionRadius > 0f && distance > explosionRadius)
            {
                return;
            }
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 direction = (bodyPosition - from).normalized;
            float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
            AddForce(direction * (explosionForce * falloff), mode);
        }

        // Sleep stops the body; no sleep state is kept, so WakeUp has nothing to do.
        public void Sleep()
        {
            velocity = Vector3.zero;
            angularVelocity = Vector3.zero;
        }

        public void WakeUp()
        {
        }

        // No inertia tensor is kept, so there is nothing to reset.
        public void ResetInertiaTensor()
        {
        }

        Vector3 Change(Vector3 amount, ForceMode mode)
        {
            if (isKinematic)
            {
                return Vector3.zero;
            }
            float massScale = mass > 0f ? 1f / mass : 0f;
            switch (mode)
            {
                case ForceMode.Impulse:
                    return amount * massScale;
                case ForceMode.Acceleration:
                    return amount * Time.fixedDeltaTime;
                default:
                    return amount * (massScale * Time.fixedDeltaTime);
            }
        }

        // Zeroes the parts of a velocity along the axes that the constraints freeze, from the x bit of the kind given.
        Vector3 Freeze(Vector3 value, int xBit)
        {
            int frozen = (int)constraints;
            for (int axis = 0; axis < 3; axis++)
            {
                if ((frozen & (xBit << axis)) != 0)
                {
                    value[axis] = 0f;
                }
            }
            return value;
        }
    }
}
