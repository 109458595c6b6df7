namespace FensaBex.Common
{
    /// <summary>
    /// The permissions the user gave the app; on this machine the camera is allowed unless set otherwise.
    /// </summary>
    public class PhoneAccess
    {
        public static readonly PhoneAccess Instance = new PhoneAccess();

        public bool HasCameraAccess { get; set; } = true;
    }
}
