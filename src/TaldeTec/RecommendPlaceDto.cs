/*
 * Names a recommended place with its place id and image name, using public fields.
 */
namespace TaldeTec
{
    public class RecommendPlaceDto
    {
        public int Id;
        public int PlaceId;
        public string Name;
        public string ImageName;
    }
}
