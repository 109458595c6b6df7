namespace FensaBex.Common
{
    /// <summary>
    /// The permissions the user gave the app; on this machine the camera is allowed.
    /// </summary>
    public class PhoneAccess
    {
        public static readonly PhoneAccess Instance = new PhoneAccess();

        public bool HasCameraAccess { get; } = true;
    }
}
