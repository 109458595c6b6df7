/*
 * Data object linking a FigureId to an ExploreId and a Name.
 */
namespace TaldeTec
{
    public class FigureRelationDto
    {
        public int FigureId { get; set; }
        public int ExploreId { get; set; }
        public string Name { get; set; }
    }
}
