
namespace easyar
{
    /// <summary>
    /// <para>MapTracker Status.</para>
    /// <para>Values that represent tracking status.</para>
    /// </summary>
    public enum MapTrackingStatus
    {
        /// @brief
        /// <para>Not tracking.</para>
        NotTracking = 0,
        /// @brief
        /// <para>Tracking.</para>
        Tracking = 1,
    };
}
