/*
 * Holds a named place on a layer, with its current and next positions and a next scale level. Each
 * UI property converts its stored position through UnityMapPosService, passing 0 as the first
 * argument.
 */
using FensaBex.TaldeTec;

namespace TaldeTec
{
    public class PlaceTogetherDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Layer { get; set; }
        public string PosInUnityMap { get; set; }

        public int nextScaleLvl { get; set; }
        public string nextPosInUnityMap { get; set; }
        /// <summary>
        /// Recomputed on every get and not cached, so changing PosInUnityMap changes the next
        /// result.
        /// </summary>
        public string PosInUnityMapUI
        {
            get
            {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, PosInUnityMap);

            }
        }
        public string nextPosInUnityMapUI
        {
            get
            {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, nextPosInUnityMap);
            }
        }
    }
}
