/*
 * Carries the id of a route as an event's payload.
 */
namespace TaldeTec
{
    public class SetMainRouteEvent
    {
        public int RouteId { get; set; }
    }
}
