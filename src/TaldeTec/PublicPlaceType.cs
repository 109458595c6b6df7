namespace TaldeTec
{
    /// <summary>
    /// The PublicPlaceDto.Type values that PublicPlaceService.GetPublicPlacesByType takes.
    /// </summary>
    public enum PublicPlaceType
    {
        Toilet = 1,
        Door = 2,
        Center = 3,
    }
}
