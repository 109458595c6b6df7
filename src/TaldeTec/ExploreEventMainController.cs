/*
 * Turns a RefreshEvent command into a published explore update. After the base behaviour,
 * RefreshEvent starts Fresh with the view model's RouteId and ExploreId. Fresh awaits
 * RouteService.GetExploreById and, when it gets an explore, publishes that explore with both ids
 * and its Type and SubType values.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using System;

namespace TaldeTec
{
    public class ExploreEventMainController : ExploreEventMainControllerBase
    {
        /// <summary>
        /// The service that this controller uses to get exploredata
        /// </summary>
        [Inject]
        public RouteService RouteService { get; set; }

        ExploreDto _exploreData;


        public override void InitializeExploreEventMain(ExploreEventMainViewModel viewModel)
        {
            base.InitializeExploreEventMain(viewModel);
        }

        //刷新Event
        public override void RefreshEvent(ExploreEventMainViewModel viewModel)
        {
            base.RefreshEvent(viewModel);
            // Fresh is not awaited, so RefreshEvent returns before the lookup ends. The event is
            // published later, or never if no explore comes back.
            Fresh(viewModel.RouteId, viewModel.ExploreId);
        }

        async void Fresh(int routeId,int exploreId)
        {
            ExploreDto _exploreData = await RouteService.GetExploreById(exploreId);
            if (_exploreData == null)
            {
                return;
            }
            Publish<FreshExploreEvent>(new UpdateExploreEvent()
            {
                ExploreDto = _exploreData,
                RouteId = routeId,
                ExploreId = exploreId,
                ExploreType = (int)_exploreData.Type,
                ExploreSubType = _exploreData.SubType,
            });
        }

    }
}
