namespace TaldeTec
{
    /// <summary>
    /// Place is tab 0 of GuideHeaderList; Toilet, Traffic and CulturalCenter match PublicPlaceType
    /// and PublicPlaceDto.Type.
    /// </summary>
    public enum PlaceType
    {
        Place = 0,
        Toilet = 1,
        Traffic = 2,
        CulturalCenter = 3,
        Normal = 4,
        Find = 5,
        Location = 6,
    }
}
