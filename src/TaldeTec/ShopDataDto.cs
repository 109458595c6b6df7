using System;

namespace TaldeTec
{
    /// <summary>
    /// A coupon: sent to the coupon API by ShopService.PostShop, and its answer (code, name,
    /// is_usered).
    /// </summary>
    public class ShopDataDto
    {
        public int type { get; set; }
        public float min_money { get; set; }
        public float amount { get; set; }
        public DateTime start { get; set; }
        public DateTime end { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public bool is_usered { get; set; }
    }
}
