// Stand-in for the Unity engine's Physics queries: there is no physics scene; a ray or sphere cast meets only the colliders the
// host has put in its way (EngineHost.RaysMeet), and overlaps find nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        // The colliders rays can meet (EngineHost.RaysMeet); layers are not told apart.
        internal static readonly List<Collider> solids = new List<Collider>();

        internal static void Reset()
        {
            solids.Clear();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(new Ray(origin, direction), 0f, maxDistance, out hitInfo);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(ray, 0f, maxDistance, out hitInfo);
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(new Ray(origin, direction), radius, maxDistance, out hitInfo);
        }

        // Returns an empty array.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return new Collider[0];
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return new Collider[0];
        }

        // Transforms are read directly, so there is nothing to sync.
        public static void SyncTransforms()
        {
        }

        // The nearest collider in the way whose box (grown by the sphere's radius) the ray enters within reach; a ray that
        // starts inside a box passes out of it, as in the engine. The hit faces the ray.
        static bool Cast(Ray ray, float radius, float maxDistance, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            float nearest = maxDistance;
            foreach (Collider solid in solids)
            {
                float distance;
                if (solid != null && solid.enabled && solid.gameObject.activeInHierarchy && Enter(ray, solid.WorldBounds(), radius, out distance) && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = solid, point = ray.GetPoint(distance), normal = -ray.direction };
                }
            }
            return hitInfo.collider != null;
        }

        // Where the ray enters the box, by the slab method; false when it misses or starts inside.
        static bool Enter(Ray ray, Bounds box, float radius, out float distance)
        {
            box.Expand(radius * 2f);
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float origin = ray.origin[axis];
                float direction = ray.direction[axis];
                float min = box.min[axis];
                float max = box.max[axis];
                if (Mathf.Abs(direction) < 1e-6f)
                {
                    if (origin < min || origin > max)
                    {
                        distance = 0f;
                        return false;
                    }
                    continue;
                }
                float a = (min - origin) / direction;
                float b = (max - origin) / direction;
                near = Mathf.Max(near, Mathf.Min(a, b));
                far = Mathf.Min(far, Mathf.Max(a, b));
            }
            distance = near;
            return near >= 0f && near <= far;
        }
    }

    // What a ray query hit.
    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }

        public Vector3 normal { get; internal set; }

        public Collider collider { get; internal set; }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }

        public Vector2 textureCoord { get; }
    }
}
