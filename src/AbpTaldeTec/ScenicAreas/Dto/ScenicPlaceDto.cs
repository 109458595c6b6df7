/*
 * Carries one place of a scenic area: its id, name, synopsis, atlas fields, its browse, comment
 * and love counts, and whether it is popular.
 */
namespace AbpTaldeTec.ScenicAreas.Dto
{
    public class ScenicPlaceDto
    {
        public int PlaceId { get; set; }
        public string PlaceName { get; set; }
        public string Synopsis { get; set; }
        public string AtlasCorver { get; set; }
        public int AtlasCount { get; set; }
        public int BrowseCount { get; set; }
        public int CommentCount { get; set; }
        public int LoveCount { get; set; }
        public bool IsPopular { get; set; }
    }
}
