/*
 * Plain data object carrying one route id, RouteId.
 */
namespace TaldeTec
{
    public class MainPageRouteProcessRefresEvent
    {
        public int RouteId { get; set; }
    }
}
