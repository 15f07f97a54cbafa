// Stand-in for the Unity engine's Graphics: there is no graphics device, so Blit draws nothing.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
        {
        }
    }
}
