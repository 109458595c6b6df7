/*
 * Routes both the initialization of the main page place detail view model and its refresh-list
 * command into one shared RefreshPlace step; RouteService and UserService are injected by the
 * container.
 */
using TaldeTec.Places;
using TaldeTec.Scripts.Services.Places;
using TaldeTec.ViewModels.MainPages;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

namespace TaldeTec
{
    public class MainPagePlaceDetailController : MainPagePlaceDetailControllerBase
    {
        [Inject]
        public RouteService RouteService;
        [Inject]
        public UserService UserService;
        public override void InitializeMainPagePlaceDetail(MainPagePlaceDetailViewModel viewModel)
        {
            base.InitializeMainPagePlaceDetail(viewModel);
            // Initialization and refresh share this step so both paths update the view model the
            // same way.
            RefreshPlace(viewModel);
        }

        public override void RefreshPlaceList(MainPagePlaceDetailViewModel viewModel)
        {
            base.RefreshPlaceList(viewModel);
            RefreshPlace(viewModel);
        }

        /// <summary>
        /// Takes the view model passed in, not a stored one, so each call works on the instance
        /// that triggered it.
        /// </summary>
        private void RefreshPlace(MainPagePlaceDetailViewModel viewModel)
        {
            
        }     
    }
}
