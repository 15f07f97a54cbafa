// Stand-in for the Unity engine's ImageConversion: real PNG/JPG decoding into a Texture2D and JPG encoding of its pixels.
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public static class ImageConversion
    {
        // Takes size and pixels from the image bytes. Bytes that aren't an image leave the engine's 8x8 placeholder and give false.
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            ImageResult image = null;
            try
            {
                image = data == null || data.Length == 0 ? null : ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (System.Exception)
            {
                image = null;
            }
            if (image == null)
            {
                tex.Replace(8, 8, new Color32[64], TextureFormat.RGBA32);
                return false;
            }
            Color32[] pixels = new Color32[image.Width * image.Height];
            for (int y = 0; y < image.Height; y++)
            {
                // The image's top row comes first; a texture's bottom row does.
                int source = (image.Height - 1 - y) * image.Width * 4;
                for (int x = 0; x < image.Width; x++)
                {
                    int i = source + x * 4;
                    pixels[y * image.Width + x] = new Color32(image.Data[i], image.Data[i + 1], image.Data[i + 2], image.Data[i + 3]);
                }
            }
            // The format follows whether the source image has an alpha channel, so an opaque PNG
            // ends up RGB24 here, whereas Unity loads every PNG as ARGB32 and every JPG as RGB24.
            bool alpha = image.SourceComp == StbImageSharp.ColorComponents.RedGreenBlueAlpha || image.SourceComp == StbImageSharp.ColorComponents.GreyAlpha;
            tex.Replace(image.Width, image.Height, pixels, alpha ? TextureFormat.RGBA32 : TextureFormat.RGB24);
            return true;
        }

        public static byte[] EncodeToJPG(this Texture2D tex, int quality)
        {
            int width = tex.width;
            int height = tex.height;
            Color32[] pixels = tex.Pixels;
            byte[] rgb = new byte[width * height * 3];
            for (int y = 0; y < height; y++)
            {
                int target = (height - 1 - y) * width * 3;
                for (int x = 0; x < width; x++)
                {
                    Color32 pixel = pixels[y * width + x];
                    rgb[target + x * 3] = pixel.r;
                    rgb[target + x * 3 + 1] = pixel.g;
                    rgb[target + x * 3 + 2] = pixel.b;
                }
            }
            using (MemoryStream stream = new MemoryStream())
            {
                new ImageWriter().WriteJpg(rgb, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, Mathf.Clamp(quality, 1, 100));
                return stream.ToArray();
            }
        }
    }
}
