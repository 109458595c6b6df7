/*
 * Holds one service's content text and icon, keyed by id.
 */
namespace TaldeTec
{
    public class StoreServiceDto
    {
        public int Id { get; set; }
        public string ServiceContent { get; set; }
        public string ServiceIcon { get; set; }
    }
}
