using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace FensaBex.TaldeTec
{
    /// <summary>
    /// Turns GPS positions ("lng,lat") into positions on a map level ("x,y" pixels from the map's centre) and
    /// back, linearly on each axis through the level's two reference points. Levels are numbered in the order
    /// their reference points were added.
    /// </summary>
    public class UnityMapPosService
    {
        private static UnityMapPosService _instance;

        private readonly List<RefLocInfos> _levels = new List<RefLocInfos>();

        public static UnityMapPosService Instance
        {
            get { return _instance ?? (_instance = new UnityMapPosService()); }
        }

        /// <summary>
        /// Adds the next level; points already added (MapService adds every level at start and again at each
        /// login) change nothing.
        /// </summary>
        public void AddLocationInfos(RefLocInfos infos)
        {
            if (!_levels.Exists(l => l.First.Loc == infos.First.Loc && l.First.Pixel == infos.First.Pixel
                                     && l.Second.Loc == infos.Second.Loc && l.Second.Pixel == infos.Second.Pixel))
            {
                _levels.Add(infos);
            }
        }

        /// <summary>
        /// Vector2.zero while the level has no reference points.
        /// </summary>
        public Vector2 GetUnityMapPos(int level, double latitude, double longitude)
        {
            double[] a, b, pa, pb;
            if (!TryGetLevel(level, out a, out b, out pa, out pb))
            {
                return Vector2.zero;
            }

            return new Vector2((float)Lerp(longitude, a[0], b[0], pa[0], pb[0]), (float)Lerp(latitude, a[1], b[1], pa[1], pb[1]));
        }

        /// <summary>
        /// "x,y", or "" when the GPS text is no "lng,lat" or the level has no reference points.
        /// </summary>
        public string GetUnityMapPosByGps(int level, string gps)
        {
            var loc = Parse(gps);
            double[] a, b, pa, pb;
            if (loc == null || !TryGetLevel(level, out a, out b, out pa, out pb))
            {
                return "";
            }

            var pos = GetUnityMapPos(level, loc[1], loc[0]);
            return string.Format(CultureInfo.InvariantCulture, "{0:0.###},{1:0.###}", pos.x, pos.y);
        }

        /// <summary>
        /// The GPS position (x longitude, y latitude) of a map position; Vector2.zero without reference points.
        /// </summary>
        public Vector2 GetLatitudeAndLongitude(int level, Vector2 pos)
        {
            double[] a, b, pa, pb;
            if (!TryGetLevel(level, out a, out b, out pa, out pb))
            {
                return Vector2.zero;
            }

            return new Vector2((float)Lerp(pos.x, pa[0], pb[0], a[0], b[0]), (float)Lerp(pos.y, pa[1], pb[1], a[1], b[1]));
        }

        private bool TryGetLevel(int level, out double[] locA, out double[] locB, out double[] pixelA, out double[] pixelB)
        {
            locA = locB = pixelA = pixelB = null;
            if (level < 0 || level >= _levels.Count)
            {
                return false;
            }

            var info = _levels[level];
            locA = Parse(info.First.Loc);
            locB = Parse(info.Second.Loc);
            pixelA = Parse(info.First.Pixel);
            pixelB = Parse(info.Second.Pixel);
            return locA != null && locB != null && pixelA != null && pixelB != null;
        }

        /// <summary>
        /// The value on the second scale that v takes on the first, through (from1, to1) and (from2, to2).
        /// </summary>
        private static double Lerp(double v, double from1, double from2, double to1, double to2)
        {
            return to1 + (v - from1) * (to2 - to1) / (from2 - from1);
        }

        private static double[] Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var parts = text.Split(',');
            double x, y;
            if (parts.Length != 2
                || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                return null;
            }

            return new[] { x, y };
        }
    }
}
