// Stand-in for the Unity engine's RenderTexture: size, format and the active slot; nothing is ever drawn into it.
namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Default = 7,
        ARGBFloat = 11
    }

    public class RenderTexture : Texture
    {
        bool created;
        int depth;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            widthValue = width;
            heightValue = height;
            this.depth = depth;
            this.format = format == RenderTextureFormat.Default ? RenderTextureFormat.ARGB32 : format;
        }

        public static RenderTexture active { get; set; }

        public RenderTextureFormat format { get; private set; }

        // Colour bytes per pixel by format, plus the depth buffer's bits.
        internal override long RuntimeMemorySize
        {
            get
            {
                int colorBytes = format == RenderTextureFormat.ARGBFloat ? 16 : 4;
                return (long)widthValue * heightValue * (colorBytes + depth / 8);
            }
        }

        public bool Create()
        {
            created = true;
            return true;
        }

        public bool IsCreated()
        {
            return created;
        }

        public void DiscardContents()
        {
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default)
        {
            // Each call makes a new texture. The engine may instead hand back one released earlier
            // from its pool of temporaries.
            RenderTexture texture = new RenderTexture(width, height, depthBuffer, format);
            texture.Create();
            return texture;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp != null)
            {
                temp.created = false;
            }
        }

        internal static void Reset()
        {
            active = null;
        }
    }
}
