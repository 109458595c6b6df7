/*
 * Identifies a route by id and name and carries two flags, IsActive and IsOnMainpage.
 */
namespace TaldeTec
{
    public class RouteSimpleDto
    {
        public int RouteId;
        public string Name;
        public bool IsActive;
        public bool IsOnMainpage;

    }
}
