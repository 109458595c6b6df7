/*
 * Fills one explore list entry from an ExploreItemViewModel. It copies the model's fields, picks
 * the background and colors by completion state, then fetches place data asynchronously and draws
 * one figure icon per figure id. Because SetData awaits a service call, the item can receive a new
 * model before the call returns; a check against ViewModelObject then drops the stale result.
 * DrawExploreItem reads _placeDto, so figures are only drawn after SetData has stored it. A click
 * publishes ClickPlaceEvent with the explore id stored by SetData.
 */
using System;
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public partial class ExploreItemView : ExploreItemViewBase, IPointerClickHandler
    {
        /// <summary>
        /// Resolved from the kernel container on the first SetData call and reused afterwards.
        /// </summary>
        private PlaceService _placeService;
        /// <summary>
        /// Place data from the latest fetch that was still current. DrawExploreItem reads its image
        /// URLs.
        /// </summary>
        private PlaceDto  _placeDto;
        [SerializeField]
        private GameObject[] _isCompleteGo;
        [SerializeField]
        private Material _gray;
        [SerializeField]
        private Image _eventBg;

        [SerializeField]
        private Texture2D[] _eventBgs;
        [SerializeField]
        private Color _grayColor;
        [SerializeField]
        private Color _yellowColor;
        [SerializeField]
        private Text _exploreName;
        [SerializeField]
        private Toggle _complete;
        [SerializeField]
        private ItemList _figures;
        
        public async void  SetData(ExploreItemViewModel viewModel)
        {
            ViewModelObject = viewModel;
            
            if (_placeService == null)
            {
                _placeService = uFrameKernel.Container.Resolve<PlaceService>();
            }

            _Name = viewModel.Name;
            _EventType = viewModel.EventType;
            _IsComplete = viewModel.IsComplete;
            _ExploreId = viewModel.ExploreId;
            // Index 0 is the complete background and index 1 the incomplete one. The array needs
            // at least two entries.
            if (_eventBgs[0] != null && _eventBgs[1] != null)
            {
                _eventBg.ChangeImageSprite(viewModel.IsComplete ? _eventBgs[0] : _eventBgs[1]);
            }

            _EventTypeInput.color = viewModel.IsComplete ? _yellowColor : _grayColor;

            _exploreName.text = viewModel.Name;
            _complete.isOn = viewModel.IsComplete;
            
            // Control returns to the caller here. The rest of the method runs when the fetch
            // completes.
            var placeDto = await _placeService.GetPlacesById(_ExploreId, false);
            // If another SetData call replaced the model during the await, this older result is
            // discarded.
            if (ViewModelObject != viewModel)
            {
                return;
            }
            _placeDto = placeDto;
            // The toggle shows only when the place has AR interaction, is not a lucky box, and the
            // model lists at least one figure.
            _complete.gameObject.SetActive(_placeDto.ARInteraction != null && !_placeDto.IsLuckyBox && viewModel.FigureIds.Count != 0);

            // Clears the list, then calls Refresh once per figure index with DrawExploreItem as
            // the draw callback.
            _figures.Reset();
            for (int i = 0; i < viewModel.FigureIds.Count; i++)
            {
                 _figures.Refresh(i, i, DrawExploreItem);
            }
        }

        /// <summary>
        /// Draws one figure slot. FigureTypes decides the image: type 1 uses the place's seed
        /// image, and any other value uses the person image. An empty URL leaves the icon's current
        /// sprite. The gray material marks figures of an incomplete item.
        /// </summary>
        private async void DrawExploreItem(int index, GameObject o)
        {
            var item = o.GetComponent<ExploreFigureItem>();
            int figureId = ExploreItem.FigureIds[index];
            if (ExploreItem.FigureTypes[index] == 1)
            {
                if (!string.IsNullOrEmpty(_placeDto.SeedImage))
                {
                    var image = item.Icon;
                    var tex = await ImageCacheService.Instance.LoadTexture2DFromServer(_placeDto.SeedImage);
                    image.ChangeImageSprite(tex);
                }
                
            }
            else
            {
                if (!string.IsNullOrEmpty(_placeDto.PresonImage))
                {
                    var image = item.Icon;
                    var tex = await ImageCacheService.Instance.LoadTexture2DFromServer(_placeDto.PresonImage);
                    image.ChangeImageSprite(tex);
                }
            }
            // This runs after any image await, so the material and ids are set once the texture
            // has loaded.
            item.Icon.material = ExploreItem.IsComplete ? null:  _gray;
            item.ExploreId = ExploreItem.ExploreId;
            item.FigureId = figureId;
            item.IsComplete = ExploreItem.IsComplete;
        }

        private async void GetPlaceByID( int placeID)
        {   
            // Stores the fetch result without the stale-model check that SetData performs.
            _placeDto = await  _placeService.GetPlacesById(placeID,false);
        }

        //ClickPlaceEvent
        public void OnPointerClick(PointerEventData eventData)
        {
            print(_ExploreId);
            // _ExploreId is the value copied in SetData.
            this.Publish( new ClickPlaceEvent()
            {
               PlaceId = _ExploreId
            });
        }
    }
}
