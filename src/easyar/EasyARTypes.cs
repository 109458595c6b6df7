/*
 * EasyAR enums for tracking status, localization, logging, maps, recording, storage, targets and
 * video playback.
 */
namespace easyar
{
    /// <summary>
    /// <para>Tracking status of an input frame.</para>
    /// </summary>
    public enum InputFrameTrackingStatus
    {
        NotTracking = 0,
        Tracking = 1,
    }

    public enum LocalizeConfig
    {
        UntilSuccess = 0,
        Keep = 1,
        Once = 2,
        KeepUpdate = 3,
    }

    public enum LogLevel
    {
        Error = 0,
        Warning = 1,
        Info = 2,
    }

    public enum MapConfig
    {
        NotExtend = 0,
        Extend = 1,
    }

    public enum MotionTrackingStatus
    {
        NotTracking = 0,
        BadTracking = 1,
        GoodTracking = 2,
    }

    public enum OptionalTag
    {
        None = 0,
        Some = 1,
    }

    public enum PathType
    {
        Absolute = 0,
        StreamingAssets = 1,
    }

    public enum PermissionStatus
    {
        Granted = 0,
        Denied = 1,
        Error = 2,
    }

    public enum PlaneType
    {
        Horizontal = 0,
        Vertical = 1,
    }

    /// <summary>
    /// Each value is a single bit. Quality_Default is also 16, so it compares equal to
    /// Quality_720P_Middle.
    /// </summary>
    public enum RecordProfile
    {
        Quality_1080P_Low = 1,
        Quality_1080P_Middle = 2,
        Quality_1080P_High = 4,
        Quality_720P_Low = 8,
        Quality_720P_Middle = 16,
        Quality_720P_High = 32,
        Quality_480P_Low = 64,
        Quality_480P_Middle = 128,
        Quality_480P_High = 256,
        Quality_Default = 16,
    }

    public enum RecordStatus
    {
        OnStarted = 2,
        OnStopped = 4,
        FailedToStart = 514,
        FileSucceeded = 1024,
        FileFailed = 1025,
        LogInfo = 2048,
        LogError = 4096,
    }

    public enum RecordVideoOrientation
    {
        Landscape = 0,
        Portrait = 1,
    }

    /// <summary>
    /// These values equal the Middle profiles of RecordProfile for each resolution: 2, 16 and 128.
    /// </summary>
    public enum RecordVideoSize
    {
        Vid1080p = 2,
        Vid720p = 16,
        Vid480p = 128,
    }

    public enum RecordZoomMode
    {
        NoZoomAndClip = 0,
        ZoomInWithAllContent = 1,
    }

    public enum StorageType
    {
        App = 0,
        Assets = 1,
        Absolute = 2,
    }

    public enum SurfaceTrackingStatus
    {
        NotTracking = 0,
        BadTracking = 1,
        GoodTracking = 2,
    }

    public enum TargetStatus
    {
        Unknown = 0,
        Undefined = 1,
        Detected = 2,
        Tracked = 3,
    }

    /// <summary>
    /// Error is -1, so default(VideoStatus) is Ready.
    /// </summary>
    public enum VideoStatus
    {
        Error = -1,
        Ready = 0,
        Completed = 1,
    }

    /// <summary>
    /// The Transparent values name two layouts for packing colour and alpha in one frame: side by
    /// side, or top and bottom.
    /// </summary>
    public enum VideoType
    {
        Normal = 0,
        TransparentSideBySide = 1,
        TransparentTopAndBottom = 2,
    }
}
