/*
 * Three plain values: a play flag, a place id and a type number.
 */
namespace TaldeTec
{
    public class VoiceBackGroundEvent
    {
        public bool IsPlay { get; set; }
        public int PlaceId { get; set; }
        public int Type { get; set; }
    }
}
