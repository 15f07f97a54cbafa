// Stand-in for the Unity engine's Physics queries: there is no physics scene, so every ray, sphere cast and overlap finds nothing.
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
