// Stand-in for the Unity engine's collider shapes (box, sphere, capsule, mesh, terrain): keep their sizes; bounds come from them.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds WorldBounds()
        {
            return WorldBox(center, size);
        }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal override Bounds WorldBounds()
        {
            Vector3 scale = transform.lossyScale;
            float largest = Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
            float worldRadius = radius * largest;
            return new Bounds(transform.TransformPoint(Vector3.zero), Vector3.one * (worldRadius * 2f));
        }
    }

    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        // The box around the capsule (height 2 along the y axis, the engine's default).
        internal override Bounds WorldBounds()
        {
            return WorldBox(Vector3.zero, CapsuleSize(radius, 2f));
        }
    }

    public class MeshCollider : Collider
    {
    }

    public class TerrainCollider : Collider
    {
    }
}
