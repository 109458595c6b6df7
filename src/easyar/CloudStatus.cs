
namespace easyar
{
    /// <summary>
    /// <para>cloud recognizer status.</para>
    /// <para>Values that represent cloud recognizer status.</para>
    /// </summary>
    public enum CloudStatus
    {
        /// @brief
        /// <para>cloud targets found status.</para>
        FoundTargets = 0,
        /// @brief
        /// <para>cloud targets not found status.</para>
        TargetsNotFound = 1,
        /// @brief
        /// <para>reconnecting status.</para>
        Reconnecting = 2,
        /// @brief
        /// <para>protocol error status.</para>
        ProtocolError = 3,
    };
}
