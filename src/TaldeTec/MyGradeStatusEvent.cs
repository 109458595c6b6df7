/*
 * Message object holding a single MyGradeTop value.
 */
namespace TaldeTec
{
    public class MyGradeStatusEvent
    {
        public MyGradeTop MyGradeTop { get; set; }
    }
}
