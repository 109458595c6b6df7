namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.IOC;

    public class PlaceCommentsInfoController : PlaceCommentsInfoControllerBase
    {
        [Inject] private PlaceService PlaceService;
        private List<PlaceCommentsItemViewModel> _models;
        private PlaceDto _placeDto;

        public override void InitializePlaceCommentsInfo(PlaceCommentsInfoViewModel viewModel)
        {
            base.InitializePlaceCommentsInfo(viewModel);
            
            // Resolved from the kernel container at initialization because InitDataAsync
            // dereferences this field on every PlaceId change.
            PlaceService = uFrame.Kernel.uFrameKernel.Container.Resolve<PlaceService>();
        }

        public override void PlaceIdChange(PlaceCommentsInfoViewModel viewModel)
        {
            base.PlaceIdChange(viewModel);
            InitDataAsync(viewModel);
        }

        /// <summary>
        /// Async void, so PlaceIdChange returns before the load finishes. A null result just
        /// returns and leaves _placeDto null.
        /// </summary>
        private async void InitDataAsync(PlaceCommentsInfoViewModel viewModel)
        {
            _placeDto = await PlaceService.GetPlacesByPlaceId(viewModel.PlaceId);
            if (_placeDto == null) return;
        }
    }
}
