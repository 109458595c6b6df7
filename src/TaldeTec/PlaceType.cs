namespace TaldeTec
{
    /// <summary>
    /// Place is tab 0 of GuideHeaderList; Toilet, Traffic and CulturalCenter match PublicPlaceType
    /// and PublicPlaceDto.Type. Normal is the name InstructionPop gives the place that MapControl opens it with as Place.
    /// </summary>
    public enum PlaceType
    {
        Place = 0,
        Toilet = 1,
        Traffic = 2,
        CulturalCenter = 3,
        Normal = Place,
        Find = 5,
        Location = 6,
    }
}
