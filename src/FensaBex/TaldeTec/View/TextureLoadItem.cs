using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// One tile of a large map image: its sprite is shown only while the tile is near the view.
    /// </summary>
    public class TextureLoadItem
    {
        private readonly Sprite _sprite;
        private readonly Image _image;

        /// <summary>
        /// The tile's centre and size, in the unscaled image's units.
        /// </summary>
        public Rect rect;

        public bool isDisplay;

        public TextureLoadItem(Sprite sprite, Image image, bool display)
        {
            _sprite = sprite;
            _image = image;
            isDisplay = display;
            SetDisplay();
        }

        public void SetDisplay()
        {
            if (_image != null)
            {
                _image.sprite = isDisplay ? _sprite : null;
                _image.enabled = isDisplay;
            }
        }
    }
}
