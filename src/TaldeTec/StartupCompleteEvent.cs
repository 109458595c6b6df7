/*
 * Event type with no members; only its type carries meaning to subscribers.
 */
namespace TaldeTec
{
    public class StartupCompleteEvent  
    {
        
    }
}
