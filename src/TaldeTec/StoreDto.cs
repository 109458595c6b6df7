/*
 * Holds a store's id, name, icon, present text, path icon and two situation strings. All of them
 * are plain settable values with no checks.
 */
namespace TaldeTec
{
    public class StoreDto
    {
        public int Id { get; set; }
        public string StoreIcon { get; set; }
        public string StorePresent { get; set; }
        public string StoreName { get; set; }
        public string StorePathIcon { get; set; }
        public string StoreSituation1 { get; set; }
        public string StoreSituation2 { get; set; }
    }
}
