/*
 * Empty event type with no fields; only its type carries meaning.
 */
namespace TaldeTec
{
    public class PublicPlaceHideEvent
    {
    }
}
