// Stand-in for the Unity engine's Physics queries: there is no physics scene, so every ray and sphere cast finds nothing;
// an overlap finds the colliders whose bounds it touches.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        // Returns false with an empty hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return OverlapSphere(position, radius, ~0);
        }

        // The enabled colliders of active objects on the mask's layers whose world bounds the sphere touches.
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                if (collider.enabled && (layerMask & (1 << collider.gameObject.layer)) != 0 && (collider.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius)
                {
                    found.Add(collider);
                }
            }
            return found.ToArray();
        }

        // Transforms are read directly, so there is nothing to sync.
        public static void SyncTransforms()
        {
        }
    }

    // What a ray query hit; the stand-in's queries never fill one in.
    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }

        public Vector3 normal { get; internal set; }

        public Collider collider { get; internal set; }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }

        public Vector2 textureCoord { get; internal set; }
    }
}
