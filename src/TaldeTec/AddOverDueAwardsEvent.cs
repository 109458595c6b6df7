/*
 * A message type whose only data is the boolean flag IsAdd.
 */
namespace TaldeTec
{
    public class AddOverDueAwardsEvent
    {
        public bool IsAdd { get; set; }
    }
}
