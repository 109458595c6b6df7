using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// The user's device settings that helpers read at once: ShakeHelper vibrates only while shake is on. Kept
    /// across runs in PlayerPrefs; on until the user turns it off.
    /// </summary>
    public static class SettingHelper
    {
        public static bool shake
        {
            get { return PlayerPrefs.GetInt("Shake", 1) == 1; }
            set { PlayerPrefs.SetInt("Shake", value ? 1 : 0); }
        }
    }
}
