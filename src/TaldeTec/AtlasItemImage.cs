using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// A thumbnail of the atlas grid; a tap opens its atlas full size (AtlasDetailGui), from the first picture.
    /// </summary>
    public class AtlasItemImage : MonoBehaviour
    {
        [SerializeField]
        private Image _image;

        private int _atlasId;

        private void Start()
        {
            EventTriggerListener.Get(gameObject).OnClick += _ => GuiManager.Instance.Open<AtlasDetailGui>(AtlasType.AtlasId, _atlasId);
        }

        public void SetImage(Texture2D texture)
        {
            _image.ChangeImageSprite(texture);
        }

        /// <summary>
        /// The place in the grid; the detail always opens on the atlas's first picture.
        /// </summary>
        public void SetIndex(int index)
        {
        }

        /// <summary>
        /// The grid hands the picture's atlas (AtlasUnitDto.ScenicAtlasId) on as its place.
        /// </summary>
        public void SetPlaceId(int atlasId)
        {
            _atlasId = atlasId;
        }
    }
}
