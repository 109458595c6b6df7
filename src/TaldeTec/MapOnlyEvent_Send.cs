/*
 * Plain data object with an Open flag and two ints, Type and TypeId.
 */
namespace TaldeTec
{
    public class MapOnlyEvent_Send
    {
        public bool Open { get; set; }
        public int Type { get; set; }
        public int TypeId { get; set; }
    }
}
