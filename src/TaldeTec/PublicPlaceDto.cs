/*
 * Describes a public place: its texts, image names, opening time, tips and stored position.
 * PublicPlaceListDto is a lighter entry that ties a public place id to a layer and a position.
 */
using System;
using FensaBex.TaldeTec;

namespace TaldeTec
{
    public class PublicPlaceDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string Address { get; set; }
        public string Introduction { get; set; }
        public string ImageName { get; set; }
        public string DetailsImageName { get; set; }
        public string ARDetailsImageName { get; set; }
        public string OpenTime { get; set; }
        public string Tips { get; set; }
        public string PosInUnityMap { get; set; }
        /// <summary>
        /// Read-only and recomputed on every get by passing 0 and PosInUnityMap to
        /// UnityMapPosService; only PosInUnityMap can be set.
        /// </summary>
        public string PosInUnityMapUI
        {
            get
            {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, PosInUnityMap);

            }
        }
    }
    /// <summary>
    /// Refers to a place only through PublicPlaceId and has no UI conversion of its position.
    /// </summary>
    public class PublicPlaceListDto
    {
        public int Id { get; set; }
        public int Layer { get; set; }
        public int PublicPlaceId { get; set; }
        public string PosInUnityMap { get; set; }
    }

}
