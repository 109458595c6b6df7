using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The app's settings, kept across runs in PlayerPrefs.
    /// </summary>
    public class SettingService : SystemService
    {
        /// <summary>
        /// The sign-in token that requests carry as Bearer; empty when signed out.
        /// </summary>
        public string Token
        {
            get { return PlayerPrefs.GetString("Token"); }
            set { PlayerPrefs.SetString("Token", value ?? ""); }
        }

        /// <summary>
        /// The route shown on the home page; 0 until one is chosen.
        /// </summary>
        public int MainRouteId
        {
            get { return PlayerPrefs.GetInt("MainRouteId"); }
            set { PlayerPrefs.SetInt("MainRouteId", value); }
        }

        public bool IsNotFirstEnter
        {
            get { return PlayerPrefs.GetInt("IsNotFirstEnter") == 1; }
            set { PlayerPrefs.SetInt("IsNotFirstEnter", value ? 1 : 0); }
        }

        public bool IsGuideEnd
        {
            get { return PlayerPrefs.GetInt("IsGuideEnd") == 1; }
            set { PlayerPrefs.SetInt("IsGuideEnd", value ? 1 : 0); }
        }
    }
}
