/*
 * Plain data classes for atlas pictures, atlas covers and scenic-area details, with no logic.
 * Lists of AtlasUnitDto drive both atlas controllers: Picture is the value handed to
 * ImageCacheService to load a texture, ExploreName becomes the caption, and ScenicAtlasId is
 * copied into each grid item's PlaceId.
 */
using uFrame.Kernel;
using uFrame.Kernel.NetWork;
/// <summary>
/// JSON反序列化模型为一个C#类
/// </summary>


namespace TaldeTec
{
    public class AtlasUnitDto 
    {
        public int Id { get; set; }
        public int ScenicAtlasId { get; set; }

        public string Picture { get; set; }

        public int ExploreId { get; set; }

        public string ExploreName { get; set; }

    }

    public class AtlasCoverDto
    {
        public int AtlasId { get; set; }

        public string Title { get; set; }

        public string Cover { get; set; }

        public int BrowseCount { get; set; }
    }

    public class ScenicAreaDto
    {
        public string Name { get; set; }

        public string Icon { get; set; }

        public string OpenTime { get; set; }

        public string Location { get; set; }

        public string Intro { get; set; }

        public string Presentation { get; set; }

        public string VoiceUrl { get; set; }

        public string VideoUrl { get; set; }

        public string ScenicPicture1 { get; set; }

        public string ScenicPicture2 { get; set; }

        public string Logo { get; set; }

        public string Copyright { get; set; }

    }
}
