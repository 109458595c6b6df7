/*
 * Message object holding a single boolean, OnlyShowMap.
 */
namespace TaldeTec
{
    public class OnlyShowMapEvent
    {
        public bool OnlyShowMap { get; set; }
    }
}
