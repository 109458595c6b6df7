/*
 * Message object holding one Direction value and nothing else.
 */
namespace TaldeTec
{
    public class NextPictureEvent
    {
        public Direction Direction { get; set; }
    }
}
