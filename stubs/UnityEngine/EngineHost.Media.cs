// The engine host's side of the stand-in's media: it makes the imported assets a scene would hold.
using UnityEngine.Video;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        public static VideoClip CreateVideoClip(string name, double length, double frameRate = 30d)
        {
            return new VideoClip(name, length, frameRate);
        }
    }
}
