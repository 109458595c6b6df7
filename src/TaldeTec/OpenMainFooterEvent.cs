/*
 * Message object holding a single boolean, IsFull.
 */
namespace TaldeTec
{
    public class OpenMainFooterEvent
    {
        public bool IsFull { get; set; }
    }
}
