// Stand-in for UnityEngine's Texture, Texture2D, Sprite and RenderTexture: Texture2D holds real RGBA pixels.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>Pixels are RGBA bytes, row 0 at the bottom as in Unity; image files are flipped on the way in and out.</summary>
    public class Texture2D : Texture
    {
        byte[] _rgba;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            _rgba = new byte[width * height * 4];
        }

        /// <summary>Decodes PNG or JPG bytes into this texture, taking their size; false (texture unchanged) when they are no image.</summary>
        public bool LoadImage(byte[] data, bool markNonReadable = false)
        {
            ImageResult image;
            try { image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            width = image.Width;
            height = image.Height;
            _rgba = FlipRows(image.Data, width, height);
            return true;
        }

        public byte[] EncodeToPNG()
        {
            using (var stream = new MemoryStream())
            {
                new ImageWriter().WritePng(FlipRows(_rgba, width, height), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }

        public Color32[] GetPixels32()
        {
            var pixels = new Color32[width * height];
            for (var i = 0; i < pixels.Length; i++) pixels[i] = new Color32(_rgba[i * 4], _rgba[i * 4 + 1], _rgba[i * 4 + 2], _rgba[i * 4 + 3]);
            return pixels;
        }

        public void SetPixels32(Color32[] colors)
        {
            for (var i = 0; i < colors.Length && i < width * height; i++)
            {
                _rgba[i * 4] = colors[i].r;
                _rgba[i * 4 + 1] = colors[i].g;
                _rgba[i * 4 + 2] = colors[i].b;
                _rgba[i * 4 + 3] = colors[i].a;
            }
        }

        /// <summary>Nothing to upload: pixels are used as they are.</summary>
        public void Apply() { }

        /// <summary>There is no screen to read: the pixels stay as they are.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public byte[] GetRawTextureData() { return (byte[])_rgba.Clone(); }

        static byte[] FlipRows(byte[] rgba, int width, int height)
        {
            var flipped = new byte[rgba.Length];
            var row = width * 4;
            for (var y = 0; y < height; y++) Buffer.BlockCopy(rgba, y * row, flipped, (height - 1 - y) * row, row);
            return flipped;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public static RenderTexture active { get; set; }

        public void Release() { }
    }
}
