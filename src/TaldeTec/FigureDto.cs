/*
 * Plain data for one figure: its text fields, picture fields held as strings, the ExploreId and
 * ExploreName it belongs to, and the IsObtain and IsCheck flags. FigureItemViewModel mirrors these
 * flags under the same names.
 */
namespace TaldeTec
{
    public class FigureDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// An enum here, while FigureItemViewModel keeps FigureType as an int, so copying needs a
        /// cast.
        /// </summary>
        public FigureType FigureType { get; set; }
        public string FigureLabel { get; set; }
        public string Brief { get; set; }
        public string Introduce { get; set; }
        public string Explain { get; set; }
        public string FigurePicture { get; set; }
        public string BackPicture { get; set; }
        public string DetailImage { get; set; }
        public string ShareImage { get; set; }
        public string ShareImageDatePos { get; set; }
        public int ExploreId { get; set; }
        public string ExploreName { get; set; }
        public bool IsObtain { get; set; }
        public bool IsCheck { get; set; }
    }
}
