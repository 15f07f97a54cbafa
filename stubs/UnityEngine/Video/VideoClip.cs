// Stand-in for the Unity engine's VideoClip: a length and a frame rate; holds no pictures.
namespace UnityEngine.Video
{
    public enum VideoRenderMode
    {
        CameraFarPlane = 0,
        MaterialOverride = 3,
        APIOnly = 4
    }

    public enum VideoAudioOutputMode
    {
        None = 0,
        Direct = 2
    }

    public sealed class VideoClip : Object
    {
        // Clips are imported assets; the engine host makes them (EngineHost.CreateVideoClip).
        internal VideoClip(string name, double length, double frameRate)
        {
            this.name = name;
            this.length = length;
            this.frameRate = frameRate;
        }

        public double length { get; private set; }

        public double frameRate { get; private set; }
    }
}
