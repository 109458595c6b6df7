/*
 * Keeps one route-progress view model in step with RouteService. On initialization it fetches the
 * main page route id and refreshes once, and after that each MainPageRouteProcessRefresEvent runs
 * the same refresh. A refresh resolves the route id and reloads the route name only when the id
 * changed. It then shows completed/total explores as text and as a 0–1 fraction. Only one view
 * model and the last displayed route id are stored.
 */
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;


namespace TaldeTec
{
    /// <summary>
    /// An extendable implementation of the MainPageRouteProcess Controller, here you can override methods and define specific functionality
    /// </summary>
    public class MainPageRouteProcessController : MainPageRouteProcessControllerBase
    {
        private MainPageRouteProcessViewModel _viewModel;
        private int _routeId;

        [Inject]
        public RouteService RouteService { get; set; }

        public override void Setup()
        {
            base.Setup();
            // The subscription is made before any view model exists, and RefreshProcess returns
            // early until InitializeMainPageRouteProcess stores _viewModel.
            this.OnEvent<MainPageRouteProcessRefresEvent>().Subscribe(RefreshProcess);
        }

        public override async void InitializeMainPageRouteProcess(MainPageRouteProcessViewModel viewModel)
        {
            base.InitializeMainPageRouteProcess(viewModel);
            _viewModel = viewModel;
            var evt = new MainPageRouteProcessRefresEvent();
            var routeId = await RouteService.GetMainpageRouteId();
            evt.RouteId = routeId;
            RefreshProcess(evt);
        }

        async void RefreshProcess(MainPageRouteProcessRefresEvent evt)
        {
            if (_viewModel == null)
            {
                return;
            }

            // A RouteId of 0 means no route was given, so the main page route id is fetched
            // instead.
            if (evt.RouteId == 0)
            {
                var routeId = await RouteService.GetMainpageRouteId();
                evt.RouteId = routeId;
            }

            // The name is reloaded only for a new id. A null route returns before _routeId and the
            // progress are updated, so the next event retries the lookup.
            if (_routeId != evt.RouteId)
            {
              var route = await  RouteService.GetRouteById(evt.RouteId);
                if (route == null)
                {
                    return;
              }
              _viewModel.RouteName = route.Name;
            }

            _routeId = evt.RouteId;
            var routeState = await RouteService.GetRouteExploresState(evt.RouteId);
            var complete = 0;
            int count = 0;
            if (routeState != null)
            {
                complete = routeState.Complete;
                count = routeState.ExploreCount;
            }
            _viewModel.ProcessStr = $"{complete}/{count}";
            // Example: Complete 3 of ExploreCount 4 gives "3/4" and 0.75. A null state or a count
            // of zero gives "0/0" and 0, which avoids dividing by zero.
            _viewModel.ProcessValue = count != 0 ? (float) complete/count : 0;
        }

      
    }
}
