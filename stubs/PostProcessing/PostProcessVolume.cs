// Stand-in for PostProcessing v2's PostProcessVolume: the component that applies a profile; it blends nothing.
namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class PostProcessVolume : MonoBehaviour
    {
    }
}
