/*
 * Keeps the knapsack view model's figure list in step with the figures of the main route.
 * InitializePathKnapsacks stores the view model and loads it. Setup hooks login, logout and
 * HotCollectListRefreshEvent so that each of them reloads that same stored model. Every load asks
 * FigureService for the route figures and rebuilds FigureItems from scratch, creating one item
 * view model per figure and copying its obtained and checked flags.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.Controllers;
using FensaBex.TaldeTec.Core;
using FensaBex.TaldeTec.View;
using Newtonsoft.Json;
using UniRx;
using UnityEngine;


namespace TaldeTec
{
    public class PathKnapsacksController : PathKnapsacksControllerBase
{
        [uFrame.IOC.Inject]
        public FigureService FigureService;

        //缓存服务
        [uFrame.IOC.Inject] public ImageCacheService ImageCacheService;

        private PathKnapsacksViewModel _pathKnapsacksViewModel;

        public override void Setup()
        {
            base.Setup();

            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
            this.OnEvent<HotCollectListRefreshEvent>().Subscribe(RouteChange);
        }


        public override void InitializePathKnapsacks(PathKnapsacksViewModel viewModel)
        {
            base.InitializePathKnapsacks(viewModel);
            // Stored so the event handlers can reload it. Events that arrive before this runs pass
            // null, and GetKnapsacks then does nothing.
            _pathKnapsacksViewModel = viewModel;
            GetKnapsacks(viewModel);
        }


        /// <summary>
        /// The figures of the main route's explore points, obtained or not.
        /// </summary>
        public override async void GetKnapsacks(PathKnapsacksViewModel viewModel)
        {
            base.GetKnapsacks(viewModel);
            // A null view model skips the request entirely.
            var figures = viewModel == null ? null : await FigureService.GetRouteFigures();
            if (figures == null)
            {
                // When no figures come back, the existing items are kept as they are.
                return;
            }

            // The list is cleared after the await, so it shows its old items while the request
            // runs. Overlapping reloads each clear the list and refill it.
            viewModel.FigureItems.Clear();
            foreach (var figure in figures)
            {
                var item = this.CreateViewModel<FigureItemViewModel>(null);
                item.FigureId = figure.Id;
                item.Name = figure.Name;
                // The figure type is stored as its integer value.
                item.FigureType = (int)figure.FigureType;
                item.ExploreId = figure.ExploreId;
                item.ExploreName = figure.ExploreName;
                item.Icon = figure.FigurePicture;
                item.IsObtain = figure.IsObtain;
                item.IsCheck = figure.IsCheck;
                viewModel.FigureItems.Add(item);
            }
        }

        private void Login(LoginEvent evt)
        {
            GetKnapsacks(_pathKnapsacksViewModel);
        }


        private void Logout(LogoutEvent evt)
        {
            GetKnapsacks(_pathKnapsacksViewModel);
        }


        private void RouteChange(HotCollectListRefreshEvent evt)
        {
            GetKnapsacks(_pathKnapsacksViewModel);
        }
    }
}
