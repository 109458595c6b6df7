/*
 * Adds no members to CheckNetworkEventBase; all behaviour comes from the base class.
 */
namespace TaldeTec
{
    public class CheckNetworkEvent : CheckNetworkEventBase
    {
        
    }
}
