namespace TaldeTec
{
    /// <summary>
    /// The AwardType values these award kinds are stored with (AwardType.Box and
    /// AwardType.Collect).
    /// </summary>
    public enum UserInfoType
    {
        礼盒 = 2,
        奖品 = 3,
    }
}
