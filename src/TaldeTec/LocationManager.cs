using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Feeds the device's position to the map: while the GPS runs, each frame's reading (with LBSService's
    /// offset) becomes MapService's user position. One instance, kept across scenes.
    /// </summary>
    public class LocationManager : MonoBehaviour
    {
        private static LocationManager _instance;

        public static void InitInstance()
        {
            if (_instance == null)
            {
                _instance = new GameObject("LocationManager").AddComponent<LocationManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
        }

        private void Update()
        {
            if (Input.location.status == LocationServiceStatus.Running && MapService.Instance != null)
            {
                MapService.Instance.UpdateLocation();
            }
        }
    }
}
