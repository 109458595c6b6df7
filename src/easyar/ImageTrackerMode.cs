
namespace easyar
{
    /// <summary>
    /// <para>ImageTracker mode.</para>
    /// <para>Values that represent the ImageTracker mode.</para>
    /// </summary>
    public enum ImageTrackerMode
    {
        /// @brief
        /// <para>Prefer quality.</para>
        PreferQuality = 0,
        /// @brief
        /// <para>Prefer preformance.</para>
        PreferPerformance = 1,
    };
}
