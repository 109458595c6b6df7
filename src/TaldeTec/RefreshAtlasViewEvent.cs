/*
 * Event carrying one atlas id, the AtlasId property, and nothing else.
 */
namespace TaldeTec
{
    public class RefreshAtlasViewEvent
    {
        public int AtlasId { get; set; }
    }
}
