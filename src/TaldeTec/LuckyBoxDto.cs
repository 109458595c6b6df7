/*
 * Plain data holder for an item id, a money amount and a chance.
 */
namespace TaldeTec
{
    public class LuckyBoxDto
    {
        public int ItemId { get; set; }
        public float Money { get; set; }
        public float Chance { get; set; }
    }
}
