// Stand-in for UnityEngine.UI's Graphic, Text and Image: they hold their state; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        static Material s_defaultMaterial;
        Material _material;

        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        /// <summary>The transform, made a RectTransform if it is not one yet (Unity requires one on UI objects).</summary>
        public RectTransform rectTransform { get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); } }

        /// <summary>The material set, else the shared default one, as in Unity.</summary>
        public Material material
        {
            get { return _material ?? (s_defaultMaterial ??= new Material()); }
            set { _material = value; }
        }
    }

    public class Text : Graphic
    {
        static Font s_defaultFont;
        string _text = "";

        public string text { get { return _text; } set { _text = value ?? ""; } }
        public Font font { get; set; } = s_defaultFont ??= new Font();
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }

        /// <summary>The widest line, each character measured by Font's fixed advances.</summary>
        public float preferredWidth
        {
            get
            {
                float widest = 0;
                foreach (var line in _text.Split('\n')) widest = Mathf.Max(widest, Font.Measure(line, fontSize));
                return widest;
            }
        }

        /// <summary>Lines (wrapped at the rect's width) times a line height of 1.15 × fontSize.</summary>
        public float preferredHeight
        {
            get
            {
                if (_text.Length == 0) return 0;
                var width = rectTransform.rect.width;
                var lines = 0;
                foreach (var line in _text.Split('\n'))
                    lines += width > 0 ? Mathf.Max(1, Mathf.CeilToInt(Font.Measure(line, fontSize) / width)) : 1;
                return lines * fontSize * 1.15f;
            }
        }
    }

    public class Image : Graphic
    {
        Sprite _overrideSprite;
        float _fillAmount = 1;

        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get { return _overrideSprite ?? sprite; } set { _overrideSprite = value; } }
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp(value, 0f, 1f); } }

        /// <summary>Sizes the rect to the shown sprite's pixels.</summary>
        public void SetNativeSize()
        {
            var shown = overrideSprite;
            if (shown != null) rectTransform.sizeDelta = new Vector2(shown.rect.width, shown.rect.height);
        }
    }
}
