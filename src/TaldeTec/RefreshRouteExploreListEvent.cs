/*
 * Empty event class holding no data; only its type is meaningful.
 */
namespace TaldeTec
{
    public class RefreshRouteExploreListEvent
    {
    }
}
