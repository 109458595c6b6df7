/*
 * Shows one atlas picture and, through its place button, opens the detail of the place last given
 * to SetPlaceId; before any call, the place id is 0.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The picture of the atlas detail; for a place's atlas its place button opens the place's detail.
    /// </summary>
    public class AtlasDetailObj : MonoBehaviour
    {
        [SerializeField]
        private Image _picture;

        [SerializeField]
        private GameObject _placeBtn;

        private int _placeId;

        private void Start()
        {
            EventTriggerListener.Get(_placeBtn).OnClick += PlaceBtn_OnClick;
        }

        public void SetImage(Texture2D texture)
        {
            // A null texture, such as a failed load, leaves the previous sprite showing.
            _picture.ChangeImageSprite(texture);
        }

        public void SetPlaceId(int placeId)
        {
            _placeId = placeId;
        }

        private async void PlaceBtn_OnClick(GameObject obj)
        {
            var place = await PlaceService.Instance.GetPlacesByPlaceId(_placeId);
            // A lookup that gives no place leaves the tap without effect.
            if (place != null)
            {
                GuiManager.Instance.Open<PlaceDetailGui>(place);
            }
        }
    }
}
