namespace TaldeTec
{
    /// <summary>
    /// 1 is the coupon type that ShopService sends as "type" to the coupon API.
    /// </summary>
    public enum ItemType
    {
        FullReduction = 1,
    }
}
