using FensaBex.TaldeTec;

namespace TaldeTec
{
    /// <summary>
    /// A place on the map. Together is a comma list of PlaceTogetherDto ids; ARInteraction is null
    /// or empty for a place without AR.
    /// </summary>
    public class PlaceDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Introduction { get; set; }
        public string ExploreIntro { get; set; }
        public string ImageName { get; set; }
        public string ARDetailsImageName { get; set; }
        public string ARInteraction { get; set; }
        public string SeedImage { get; set; }
        public string PresonImage { get; set; }
        public int PlaceGrade { get; set; }
        public bool IsLuckyBox { get; set; }
        public bool IsComplete { get; set; }
        public string Together { get; set; }
        public string PosInUnityMap { get; set; }
        /// <summary>
        /// Computed from PosInUnityMap on every read, as in PublicPlaceDto.
        /// </summary>
        public string PosInUnityMapUI
        {
            get { return UnityMapPosService.Instance.GetUnityMapPosByGps(0, PosInUnityMap); }
        }
    }
}
