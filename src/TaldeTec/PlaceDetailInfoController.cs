/*
 * Fetches the place record by id whenever PlaceId changes and keeps it in _placeDto; nothing from
 * that record is copied to the view model here. The back button only logs after the base handler
 * runs.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.IOC;
    using UnityEngine;

    public class PlaceDetailInfoController : PlaceDetailInfoControllerBase
    {
        [Inject]public PlaceService PlaceService;
        private PlaceDto _placeDto;
        private List<PlaceCommentsItemViewModel> _models;

        public override void InitializePlaceDetailInfo(PlaceDetailInfoViewModel viewModel)
        {   
            base.InitializePlaceDetailInfo(viewModel);
        }

        public override void BackBtn(PlaceDetailInfoViewModel viewModel)
        {
            base.BackBtn(viewModel);
            Debug.Log("BackBtn");

        }

        public override void BackBtnHandler(BackBtnCommand command)
        {
            base.BackBtnHandler(command);
        }

        public override void PlaceIdChange(PlaceDetailInfoViewModel viewModel)
        {
            base.PlaceIdChange(viewModel);
            InitDataAsync(viewModel);
        }

        /// <summary>
        /// Async void, so PlaceIdChange returns before the fetch ends; a null result leaves
        /// _placeDto null.
        /// </summary>
        private async void InitDataAsync(PlaceDetailInfoViewModel viewModel)
        {
            _placeDto = await PlaceService.GetPlacesByPlaceId(viewModel.PlaceId);
            if (_placeDto == null) return;
        }
    }
}
