/*
 * Message type with no data, so its type alone carries the information.
 */
namespace TaldeTec
{
    public class NextPictureOverEvent
    {
    }
}
