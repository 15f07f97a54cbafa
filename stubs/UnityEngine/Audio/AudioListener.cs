// Stand-in for the Unity engine's AudioListener: keeps the global volume; hears nothing.
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;

        internal static void Reset()
        {
            volume = 1f;
        }
    }
}
