// Stand-in for PostProcessing v2's PostProcessVolume: a component a scene holds; it applies and blends nothing.
namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class PostProcessVolume : MonoBehaviour
    {
    }
}
