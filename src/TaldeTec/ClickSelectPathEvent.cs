/*
 * Event payload that carries only the name of the selected route.
 */
namespace TaldeTec
{
    public class ClickSelectPathEvent
    {
        public string RouteName { get; set; }
    }
}
