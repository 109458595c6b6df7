/*
 * Holds an id with intro, detail and video strings for one scenic spot.
 */
namespace TaldeTec
{
    public class ScenicSpotVideoDto
    {
        public int Id { get; set; }
        public string Intro { get; set; }
        public string Detail { get; set; }
        public string Video { get; set; }
    }
}
