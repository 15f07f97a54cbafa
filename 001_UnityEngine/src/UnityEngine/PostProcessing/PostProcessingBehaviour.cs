namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// The camera component that draws a profile's effects. Nothing is drawn here; the game only
    /// reads whether it is enabled.
    /// </summary>
    public class PostProcessingBehaviour : MonoBehaviour
    {
    }
}
