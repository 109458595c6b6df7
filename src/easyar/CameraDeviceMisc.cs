using UnityEngine;

namespace easyar
{
    /// <summary>
    /// <para>The camera device type.</para>
    /// </summary>
    public enum CameraDeviceType
    {
        /// @brief
        /// <para>Use default type.</para>
        Default = 0,
        /// @brief
        /// <para>Back camera.</para>
        Back = 1,
        /// @brief
        /// <para>Front camera.</para>
        Front = 2,
    };

    /// <summary>
    /// <para>The preset camera quality profiles.</para>
    /// </summary>
    public enum CameraDevicePresetProfile
    {
        /// @brief
        /// <para>photo.</para>
        Photo = 0,
        /// @brief
        /// <para>high.</para>
        High = 1,
        /// @brief
        /// <para>medium.</para>
        Medium = 2,
        /// @brief
        /// <para>low.</para>
        Low = 3,
    };

    /// <summary>
    /// <para>The preference controls the optimize direction of the framework.</para>
    /// <para>It may affect camera resolution and other parameters. Choose an appropriate option to achieve best performance on the use case.</para>
    /// <para>At this moment, use different algorithm implementation base on this options.</para>
    /// <para>While the preformance are varies base on the target configuration and usage condiction.</para>
    /// </summary>
    public enum CameraDevicePreference
    {
        /// @brief
        /// <para>keeping preference auto.</para>
        /// <para>If the tracker object is alive(ImageTracker, SurfaceTracker or MotionTracker), running tracking algorithm.</para>
        /// <para>If not, running object scaning algorithm.</para>
        PreferObjectSensing = 0,
        /// @brief
        /// <para>Preference for faster surface tracking.</para>
        /// <para>Currently, camera resolution for this prefencen will be fixed to 720P in both iOS and Android.</para>
        PreferSurfaceTracking = 1,
        /// @brief
        /// <para>Preference for better motion tracking.</para>
        /// <para>Camera resolution for this prefencen is not fixed because the the camera parameter of current configuration is refined.</para>
        PreferMotionTracking = 2,
    };

    /// <summary>
    /// <para>The device camera focus mode.</para>
    /// </summary>
    public enum CameraDeviceFocusMode
    {
        /// @brief
        /// <para>Normal.</para>
        Normal = 0,
        /// @brief
        /// <para>ContinousAuto.</para>
        Continousauto = 2,
        /// @brief
        /// <para>Infinity.</para>
        Infinity = 3,
        /// @brief
        /// <para>Macro.</para>
        Macro = 4,
        /// @brief
        /// <para>Medium.</para>
        Medium = 5,
    };

    /// <summary>
    /// <para>The camera state.</para>
    /// </summary>
    public enum CameraState
    {
        /// @brief
        /// <para>Unknown state.</para>
        Unknown = 0,
        /// @brief
        /// <para>Camera has been disconnected.</para>
        Disconnected = 1,
        /// @brief
        /// <para>Camera has been preempted.</para>
        Preempted = 2,
    };

    /// <summary>
    /// Camera1 is 0, so an unset value selects Camera1.
    /// </summary>
    public enum AndroidCameraApiType
    {
        Camera1 = 0,
        Camera2 = 1,
    };
}
