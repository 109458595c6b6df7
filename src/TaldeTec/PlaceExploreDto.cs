/*
 * Links a place id to an explore id and adds introduction text; Id is a public field.
 */
namespace TaldeTec
{
    public class PlaceExploreDto
    {
        public int Id;
        public int PlaceId { get; set; }
        public int ExploreId { get; set; }
        public string Introduction { get; set; }
    }
}
