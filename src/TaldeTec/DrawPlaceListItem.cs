/*
 * Turns a click on a place list item into a place selection: it closes the PlaceListGui and
 * publishes a ClickPlaceEvent with the item's place id. The id comes from the
 * MainPagePlaceItemView on the same GameObject, cached in Awake, so that component must be present
 * before any click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using uFrame.Kernel;

namespace TaldeTec
{
    public class DrawPlaceListItem : DrawPlaceListItemBase, IPointerClickHandler
    {
        private MainPagePlaceItemView _mainPagePlaceItemView;
        public override void Awake()
        {
            base.Awake();
            // Cached once here and read on every click in OnPointerClick.
            _mainPagePlaceItemView = GetComponent<MainPagePlaceItemView>();
        }
        public void OnPointerClick(PointerEventData eventData)
        {
            GuiManager.Instance.GetGui("PlaceListGui").Close();
            var placeId = _mainPagePlaceItemView.MainPagePlaceItem.PlaceId;
            uFrameKernel.Instance.Publish(new ClickPlaceEvent()
            {
                PlaceId = placeId
            });
        }
    }
}
