/*
 * Turns request events from the AR explore screens into server calls and answers each one with a
 * matching _Receive event. Setup subscribes four handlers. The role, role dialog and history
 * lookups go through Get, which sends a GET to the ExploreEvent API with an exploreId query and
 * unwraps the payload. The completion handler asks RouteService instead and publishes the
 * map-refresh event only when that call returns true.
 */
using System.Collections.Generic;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Answers the AR explore screens (person and history): the point's role and its dialog, the history found,
    /// and the point completed on its route (then the map refreshes its markers).
    /// </summary>
    public class ExploreARController : ExploreARControllerBase
    {
        /// <summary>
        /// Joined with the method name, e.g. "/services/app/ExploreEvent/GetExploreRole".
        /// </summary>
        private const string Api = "/services/app/ExploreEvent/";

        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public RouteService RouteService { get; set; }

        public override void Setup()
        {
            base.Setup();
            // Each handler awaits the server before publishing, so the _Receive event follows its
            // _Send only after the round trip.
            OnEvent<ExploreRoleItemEvent_Send>().Subscribe(async e =>
                Publish(new ExploreRoleItemEvent_Receive { RoleItem = await Get<ExploreRoleDto>("GetExploreRole", e.ExploreId) }));
            OnEvent<ExploreRoleDialogItemsEvent_Send>().Subscribe(async e => Publish(new ExploreRoleDialogItemsEvent_Receive
            {
                RoleDialogItems = await Get<List<ExploreRoleDialogDto>>("GetExploreRoleDialog", e.ExploreId)
            }));
            OnEvent<ExploreHistoryEvent_Send>().Subscribe(async e =>
                Publish(new ExploreHistoryEvent_Receive { HistoryItem = await Get<ExploreHistoryDto>("GetExploreHistory", e.ExploreId) }));
            // On a false result nothing is published.
            OnEvent<ExploreCompleteEvent_Send>().Subscribe(async e =>
            {
                if (await RouteService.SetRouteExploreComplete(e.ExploreId))
                {
                    Publish(new RreshMapPointInfoEvent_Receive());
                }
            });
        }

        private async System.Threading.Tasks.Task<T> Get<T>(string method, int exploreId)
        {
            // The id travels as a string query value, e.g. 12 becomes exploreId=12.
            var query = new Dictionary<string, string> { { "exploreId", exploreId.ToString() } };
            // Result is a member of the awaited response rather than Task.Result, so it does not
            // block.
            return (await RestService.Get<T>(Api + method, query)).Result;
        }
    }
}
