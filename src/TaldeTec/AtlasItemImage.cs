using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// A thumbnail of the atlas grid; a tap opens its atlas full size (AtlasDetailGui), at this picture.
    /// </summary>
    public class AtlasItemImage : MonoBehaviour
    {
        [SerializeField]
        private Image _image;

        private int _atlasId;

        private int _index;

        private void Start()
        {
            EventTriggerListener.Get(gameObject).OnClick += _ => GuiManager.Instance.Open<AtlasDetailGui>(AtlasType.AtlasId, _atlasId, _index);
        }

        public void SetImage(Texture2D texture)
        {
            _image.ChangeImageSprite(texture);
        }

        /// <summary>
        /// The place in the grid, which is the picture's place in its atlas: the detail opens at it.
        /// </summary>
        public void SetIndex(int index)
        {
            _index = index;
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
