namespace FensaBex.Common
{
    /// <summary>
    /// The user's device settings that helpers read at once: ShakeHelper vibrates only while shake is on.
    /// </summary>
    public static class SettingHelper
    {
        public static bool shake = true;
    }
}
