/*
 * Message object pairing a route's numeric id with its name.
 */
namespace TaldeTec
{
    public class OpenChangeMainRouteViewEvent
    {
        public int RouteId { get; set; }
        public string RouteName { get; set; }
    }
}
