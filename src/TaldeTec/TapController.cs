using System.Collections.Generic;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Answers the audio tape screen: the tape of the point into every tape view model, and the point completed
    /// on its route once the tape has played (then the map refreshes its markers).
    /// </summary>
    public class TapController : TapControllerBase
    {
        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public RouteService RouteService { get; set; }

        public override void Setup()
        {
            base.Setup();
            OnEvent<RefreshTapEvent>().Subscribe(async e =>
            {
                var query = new Dictionary<string, string> { { "exploreId", e.ExploreId.ToString() } };
                var tape = (await RestService.Get<ExploreTapeDto>("/services/app/ExploreEvent/GetExploreTape", query)).Result;
                foreach (var tap in TapViewModelManager.ViewModels)
                {
                    tap.Audio = tape == null ? null : tape.Audio;
                }
            });
            OnEvent<CompleteTapEvent>().Subscribe(async e =>
            {
                if (await RouteService.SetRouteExploreComplete(e.ExploreId))
                {
                    Publish(new RreshMapPointInfoEvent_Receive());
                }
            });
        }
    }
}
