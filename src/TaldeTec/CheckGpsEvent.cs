/*
 * Event that carries one boolean result, IsOK, for its handlers.
 */
namespace TaldeTec
{
    public class CheckGpsEvent
    {
        public bool IsOK { get; set; }
    }
}
