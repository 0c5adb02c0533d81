// Stand-in of the engine's textures: a Texture2D keeps its size, sampling settings and pixels;
// nothing is drawn.
using System;

namespace UnityEngine
{
    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public class Texture : Object
    {
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode = TextureWrapMode.Repeat;

        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[Math.Max(0, width) * Math.Max(0, height)];
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != pixels.Length)
            {
                throw new ArgumentException("SetPixels: the array must hold width * height colors.");
            }
            Array.Copy(colors, pixels, colors.Length);
        }

        // Uploading to the graphics card has nothing to do here.
        public void Apply()
        {
        }

        // Plain stand-in of the encoder: the pixels as 8-bit RGB rows, bottom row first, not a
        // compressed image file.
        public byte[] EncodeToJPG()
        {
            byte[] bytes = new byte[pixels.Length * 3];
            for (int i = 0; i < pixels.Length; i++)
            {
                bytes[i * 3] = ToByte(pixels[i].r);
                bytes[i * 3 + 1] = ToByte(pixels[i].g);
                bytes[i * 3 + 2] = ToByte(pixels[i].b);
            }
            return bytes;
        }

        private static byte ToByte(float channel)
        {
            return (byte)Math.Round(Math.Clamp(channel, 0f, 1f) * 255f);
        }
    }
}
