// Stand-in for UnityEngine's rendering types: Camera (plain orthographic projection), Canvas, Material,
// Renderer, Animator and Font. Nothing is drawn.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, WorldSpace = 2 }

    public enum FontStyle { Normal, Bold }

    /// <summary>Sees, orthographically along its forward axis, 10 world units of height centred on itself.</summary>
    public class Camera : Behaviour
    {
        const float HalfHeight = 5f;
        Rect? _pixelRect;

        public RenderTexture targetTexture { get; set; }

        /// <summary>The whole screen unless set.</summary>
        public Rect pixelRect
        {
            get { return _pixelRect ?? new Rect(0, 0, Screen.width, Screen.height); }
            set { _pixelRect = value; }
        }

        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }

        float HalfWidth { get { var r = pixelRect; return r.height > 0 ? HalfHeight * r.width / r.height : HalfHeight; } }

        public void Render() { }

        /// <summary>x and y from 0 to 1 across the view; z is the distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(local.x / (2 * HalfWidth) + 0.5f, local.y / (2 * HalfHeight) + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var local = new Vector3((position.x - 0.5f) * 2 * HalfWidth, (position.y - 0.5f) * 2 * HalfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var viewport = WorldToViewportPoint(position);
            var r = pixelRect;
            return new Vector3(r.x + viewport.x * r.width, r.y + viewport.y * r.height, viewport.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var r = pixelRect;
            return ViewportToWorldPoint(new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.rotation * Vector3.forward);
        }
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
    }

    public class Material : Object
    {
        /// <summary>Shader properties have no effect here.</summary>
        public void SetFloat(string name, float value) { }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    /// <summary>Plays no animations.</summary>
    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { }
        public void SetBool(string name, bool value) { }
    }

    public struct CharacterInfo
    {
        public int advance;
    }

    /// <summary>Every glyph has a fixed advance: half the size for ASCII, the full size for wider characters.</summary>
    public class Font : Object
    {
        const int DefaultSize = 14;

        public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0)
        {
            info = new CharacterInfo { advance = Advance(ch, size) };
            return true;
        }

        internal static float Measure(string text, int size)
        {
            var width = 0;
            foreach (var ch in text) width += Advance(ch, size);
            return width;
        }

        static int Advance(char ch, int size)
        {
            if (size <= 0) size = DefaultSize;
            return ch < 0x80 ? (size + 1) / 2 : size;
        }
    }
}

namespace UnityEngine.PostProcessing
{
    /// <summary>The namespace is imported by src but none of its types is used.</summary>
    internal static class Placeholder
    {
    }
}
