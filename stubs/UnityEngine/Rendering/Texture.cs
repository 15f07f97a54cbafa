// Stand-in for the Unity engine's Texture, Texture2D, Texture3D and Cubemap: sizes, settings and pixels kept in memory.
using System;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public class Texture : Object
    {
        internal int widthValue;
        internal int heightValue;

        // Textures are counted by Resources.FindObjectsOfTypeAll while alive.
        protected Texture()
        {
            Resources.Track(this);
        }

        internal override Object CloneAsset()
        {
            Object copy = base.CloneAsset();
            Resources.Track(copy);
            return copy;
        }

        public virtual int width
        {
            get { return widthValue; }
            set { throw new NotSupportedException("Texture.width can't be set on this kind of texture."); }
        }

        public virtual int height
        {
            get { return heightValue; }
            set { throw new NotSupportedException("Texture.height can't be set on this kind of texture."); }
        }

        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

        public TextureWrapMode wrapMode { get; set; }

        public float mipMapBias { get; set; }

        // The bytes one pixel takes in a format.
        internal static int BytesPerPixel(TextureFormat format)
        {
            return format == TextureFormat.RGB24 ? 3 : 4;
        }
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;
        internal TextureFormat format;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            // mipChain and linear are ignored in this stub. The engine would build mip levels and
            // choose the colour space from them.
            widthValue = width;
            heightValue = height;
            format = textureFormat;
        }

        internal override long RuntimeMemorySize
        {
            get { return (long)widthValue * heightValue * BytesPerPixel(format); }
        }

        // The pixels, bottom row first as in the engine; made on first use, all zero until written.
        internal Color32[] Pixels
        {
            get
            {
                if (pixels == null || pixels.Length != widthValue * heightValue)
                {
                    pixels = new Color32[widthValue * heightValue];
                }
                return pixels;
            }
        }

        // A new size and content, as after decoding an image: the format becomes the one the engine gives decoded images.
        internal void Replace(int newWidth, int newHeight, Color32[] newPixels, TextureFormat newFormat)
        {
            widthValue = newWidth;
            heightValue = newHeight;
            pixels = newPixels;
            format = newFormat;
        }

        // Outside coordinates wrap or clamp by the wrap mode, as the engine's GetPixel and SetPixel do.
        int Index(int x, int y)
        {
            if (widthValue == 0 || heightValue == 0)
            {
                return -1;
            }
            if (wrapMode == TextureWrapMode.Clamp)
            {
                x = Mathf.Clamp(x, 0, widthValue - 1);
                y = Mathf.Clamp(y, 0, heightValue - 1);
            }
            else
            {
                x = ((x % widthValue) + widthValue) % widthValue;
                y = ((y % heightValue) + heightValue) % heightValue;
            }
            return y * widthValue + x;
        }

        public Color GetPixel(int x, int y)
        {
            int index = Index(x, y);
            return index < 0 ? Color.clear : (Color)Pixels[index];
        }

        public void SetPixel(int x, int y, Color color)
        {
            int index = Index(x, y);
            if (index >= 0)
            {
                Pixels[index] = color;
            }
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > widthValue || y + blockHeight > heightValue)
            {
                throw new ArgumentException("Texture2D.GetPixels: the block is outside the texture.");
            }
            Color[] result = new Color[blockWidth * blockHeight];
            Color32[] source = Pixels;
            for (int row = 0; row < blockHeight; row++)
            {
                for (int column = 0; column < blockWidth; column++)
                {
                    result[row * blockWidth + column] = source[(y + row) * widthValue + x + column];
                }
            }
            return result;
        }

        // Copies a block of the active render texture, or of the screen: nothing is drawn into either, so the block reads black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            Color32[] target = Pixels;
            for (int row = 0; row < (int)source.height; row++)
            {
                for (int column = 0; column < (int)source.width; column++)
                {
                    int x = destX + column;
                    int y = destY + row;
                    if (x >= 0 && y >= 0 && x < widthValue && y < heightValue)
                    {
                        target[y * widthValue + x] = new Color32(0, 0, 0, 255);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing in this stub, since there is no graphics device to upload the pixels to.
        /// The engine sends the changed pixels to the GPU here.
        /// </summary>
        public void Apply()
        {
        }
    }

    public class Texture3D : Texture
    {
        int depthValue;
        TextureFormat format;

        public Texture3D(int width, int height, int depth, TextureFormat textureFormat, bool mipChain)
        {
            widthValue = width;
            heightValue = height;
            depthValue = depth;
            format = textureFormat;
        }

        internal override long RuntimeMemorySize
        {
            get { return (long)widthValue * heightValue * depthValue * BytesPerPixel(format); }
        }

        public void SetPixels(Color[] colors)
        {
            // Only the length is checked, and the colours are not stored. The engine would keep
            // them as the texture's content.
            if (colors.Length != widthValue * heightValue * depthValue)
            {
                throw new ArgumentException("Texture3D.SetPixels: the array size doesn't match the texture.");
            }
        }

        public void Apply()
        {
        }
    }

    public class Cubemap : Texture
    {
    }
}
