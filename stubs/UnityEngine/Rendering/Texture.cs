// Stand-in for UnityEngine's Texture and Texture2D: keeps pixels (row 0 at the bottom); PNG/JPG go through StbImageSharp and StbImageWriteSharp.
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }

    public class Texture : Object
    {
        internal int w, h;

        public int width => w;
        public int height => h;
    }

    public class Texture2D : Texture
    {
        TextureFormat format;
        Color32[] pixels;
        static Texture2D white;

        internal Texture2D() : this(2, 2) { }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }

        /// <summary>
        /// mipChain is ignored, while Unity allocates mip levels when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            format = textureFormat;
            Fill(width, height);
        }

        public static Texture2D whiteTexture
        {
            get
            {
                if (white == null) white = new Texture2D(4, 4) { name = "UnityWhite" };
                return white;
            }
        }

        void Fill(int w, int h)
        {
            this.w = w;
            this.h = h;
            pixels = new Color32[w * h];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color32(255, 255, 255, 255);
        }

        static byte Byte(float f) => (byte)System.MathF.Round(System.Math.Clamp(f, 0f, 1f) * 255f);

        Color32 Stored(Color32 c)
        {
            if (format == TextureFormat.RGB24) c.a = 255;
            return c;
        }

        public void SetPixel(int x, int y, Color color)
        {
            x = System.Math.Clamp(x, 0, width - 1);
            y = System.Math.Clamp(y, 0, height - 1);
            pixels[y * width + x] = Stored(new Color32(Byte(color.r), Byte(color.g), Byte(color.b), Byte(color.a)));
        }

        public Color32[] GetPixels32() => (Color32[])pixels.Clone();

        public void SetPixels32(Color32[] colors)
        {
            for (int i = 0; i < pixels.Length; i++) pixels[i] = Stored(colors[i]);
        }

        /// <summary>
        /// Does nothing; Unity's Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        /// <summary>
        /// Writes transparent black into the area instead of copying from the active render target
        /// or the screen, as Unity's ReadPixels does.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = destY; y < destY + (int)source.height && y < height; y++)
                for (int x = destX; x < destX + (int)source.width && x < width; x++)
                    if (x >= 0 && y >= 0) pixels[y * width + x] = Stored(new Color32(0, 0, 0, 0));
        }

        public bool LoadImage(byte[] data)
        {
            ImageResult img;
            try { img = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch { return false; }
            if (img == null) return false;
            format = TextureFormat.ARGB32;
            Fill(img.Width, img.Height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int s = ((height - 1 - y) * width + x) * 4;
                    pixels[y * width + x] = new Color32(img.Data[s], img.Data[s + 1], img.Data[s + 2], img.Data[s + 3]);
                }
            return true;
        }

        byte[] TopDown(int comps)
        {
            byte[] data = new byte[width * height * comps];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[(height - 1 - y) * width + x];
                    int d = (y * width + x) * comps;
                    data[d] = c.r; data[d + 1] = c.g; data[d + 2] = c.b;
                    if (comps == 4) data[d + 3] = c.a;
                }
            return data;
        }

        public byte[] EncodeToPNG()
        {
            int comps = format == TextureFormat.RGB24 ? 3 : 4;
            var stream = new MemoryStream();
            new ImageWriter().WritePng(TopDown(comps), width, height, comps == 3 ? StbImageWriteSharp.ColorComponents.RedGreenBlue : StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }
    }
}
