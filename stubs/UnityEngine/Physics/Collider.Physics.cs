// Stand-in for the Unity engine's Collider members beyond the core: the body it belongs to, its world bounds, its physic material.
namespace UnityEngine
{
    public partial class Collider
    {
        // The Rigidbody on the collider's object or its nearest parent that has one.
        public Rigidbody attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody>(); }
        }

        // The world-space box around the collider's shape; empty (zero at the origin) while the collider is off, as in the engine.
        public Bounds bounds
        {
            get
            {
                if (!enabled || !gameObject.activeInHierarchy)
                {
                    return new Bounds(Vector3.zero, Vector3.zero);
                }
                return WorldBounds();
            }
        }

        public PhysicMaterial material { get; set; }

        // A collider with no shape of its own here (mesh, terrain) is a point at its transform's position.
        internal virtual Bounds WorldBounds()
        {
            return new Bounds(transform.position, Vector3.zero);
        }

        // The world box around a local box, through the transform's position, rotation and scale.
        internal Bounds WorldBox(Vector3 localCenter, Vector3 localSize)
        {
            Matrix4x4 toWorld = transform.localToWorldMatrix;
            Vector3 half = localSize * 0.5f;
            Bounds result = new Bounds(toWorld.MultiplyPoint3x4(localCenter), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                result.Encapsulate(toWorld.MultiplyPoint3x4(localCenter + corner));
            }
            return result;
        }

        // The local box around an upright capsule (its length along the y axis).
        internal static Vector3 CapsuleSize(float radius, float height)
        {
            float diameter = radius * 2f;
            return new Vector3(diameter, Mathf.Max(height, diameter), diameter);
        }
    }
}
