// Stand-in for the Unity engine's NavMesh queries: the whole world counts as walkable.
namespace UnityEngine.AI
{
    public static class NavMesh
    {
        // Always finds the point itself on the navigation mesh (the whole world is walkable).
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit();
            hit.position = sourcePosition;
            return true;
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; internal set; }
    }
}
