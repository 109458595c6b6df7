/*
 * Shows one recommended place and opens its detail view when tapped. SetData fills the name and
 * icon, stores the place id and activates the object; a later click fetches that place's detail
 * through PlaceService and opens PlaceDetailGui with it.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    public class DrawPlaceItem : DrawPlaceItemBase, IPointerClickHandler
    {
        #region Field
#pragma warning disable 0649
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Text _placeName;
#pragma warning restore 0649

        /// <summary>
        /// Stays 0 until SetData runs, so a click before then requests id 0.
        /// </summary>
        private int _placeId;
        #endregion

        #region Method
        public override void Awake()
        {
            base.Awake();
        }
        #endregion

        #region Event
        public async void OnPointerClick(PointerEventData eventData)
        {
            var placeDetail = await PlaceService.Instance.GetPlacesByPlaceId(_placeId, false);
            // A null result opens nothing and the click has no visible effect.
            if (placeDetail != null)
                await GuiManager.Instance.OpenAsync<PlaceDetailGui>(placeDetail);
            
        }
        #endregion

        public void SetData(RecommendPlaceViewModel vm)
        {
            this._placeName.text = vm.PlaceName;
            this._icon.ChangeImageSprite(vm.Icon);
            _placeId = vm.PlaceId;

            this.gameObject.SetActive(true);
        }
    }
}
