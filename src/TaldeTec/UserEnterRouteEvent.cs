/*
 * Adds LeaveId, ArriveId and ARInteraction fields, which the inherited Serialize does not write.
 */
namespace TaldeTec
{
    public class UserEnterRouteEvent : UserEnterRouteEventBase
    {
        public int LeaveId;
        public int ArriveId;
        public string ARInteraction;
    }
}
