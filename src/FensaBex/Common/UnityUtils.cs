using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public static class UnityUtils
    {
        /// <summary>
        /// Reads "x,y" (as map positions are stored, brackets and spaces allowed); null when the
        /// text is not two numbers.
        /// </summary>
        public static Vector2? ToVector2(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var parts = text.Trim('(', ')', ' ').Split(',');
            float x, y;
            if (parts.Length != 2
                || !float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                return null;
            }

            return new Vector2(x, y);
        }

        /// <summary>
        /// Shows the whole texture as the image's sprite, then calls done. A null texture (a failed
        /// load) leaves the image as it was.
        /// </summary>
        public static void ChangeImageSprite(this Image image, Texture2D texture, Action done = null)
        {
            if (image != null && texture != null)
            {
                image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }

            if (done != null)
            {
                done();
            }
        }

        /// <summary>
        /// A new texture of the given size, sampled bilinearly from this one.
        /// </summary>
        public static Texture2D ScaleTexture(this Texture2D source, int width, int height)
        {
            var from = source.GetPixels32();
            var pixels = new Color32[width * height];
            for (var y = 0; y < height; y++)
            {
                var sy = Mathf.Clamp((y + 0.5f) * source.height / height - 0.5f, 0, source.height - 1);
                var y0 = (int)sy;
                var y1 = Math.Min(y0 + 1, source.height - 1);
                for (var x = 0; x < width; x++)
                {
                    var sx = Mathf.Clamp((x + 0.5f) * source.width / width - 0.5f, 0, source.width - 1);
                    var x0 = (int)sx;
                    var x1 = Math.Min(x0 + 1, source.width - 1);
                    var top = Lerp(from[y1 * source.width + x0], from[y1 * source.width + x1], sx - x0);
                    var bottom = Lerp(from[y0 * source.width + x0], from[y0 * source.width + x1], sx - x0);
                    pixels[y * width + x] = Lerp(bottom, top, sy - y0);
                }
            }

            var result = new Texture2D(width, height, TextureFormat.ARGB32, false);
            result.SetPixels32(pixels);
            result.Apply();
            return result;
        }

        /// <summary>
        /// Makes everything outside the centred circle of the given radius transparent, with a
        /// one-pixel soft edge.
        /// </summary>
        public static void CutCircle(this Texture2D texture, float radius)
        {
            var pixels = texture.GetPixels32();
            float cx = texture.width / 2f, cy = texture.height / 2f;
            for (var y = 0; y < texture.height; y++)
            {
                for (var x = 0; x < texture.width; x++)
                {
                    float dx = x + 0.5f - cx, dy = y + 0.5f - cy;
                    var cover = Mathf.Clamp01(radius - Mathf.Sqrt(dx * dx + dy * dy) + 0.5f);
                    var i = y * texture.width + x;
                    pixels[i].a = (byte)(pixels[i].a * cover);
                }
            }

            texture.SetPixels32(pixels);
            texture.Apply();
        }

        private static Color32 Lerp(Color32 a, Color32 b, float t)
        {
            return new Color32(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t));
        }

        private static byte Lerp(byte a, byte b, float t)
        {
            return (byte)(a + (b - a) * t + 0.5f);
        }
    }
}
