using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The device's position. Positions are Vector2 (x longitude, y latitude) and carry Offset, which the
    /// virtual-location button sets.
    /// </summary>
    public class LBSService : SystemService
    {
        public Vector2 Offset { get; set; }

        public bool IsEnable()
        {
            return Input.location.isEnabledByUser;
        }

        public void StartGps()
        {
            Input.location.Start();
        }

        /// <summary>
        /// The given position plus Offset; -1 for either coordinate takes the device's last reading.
        /// </summary>
        public Vector2 GetLastLocationInfo(double longitude, double latitude)
        {
            if (longitude == -1 || latitude == -1)
            {
                var data = Input.location.lastData;
                longitude = data.longitude;
                latitude = data.latitude;
            }

            return new Vector2((float)longitude, (float)latitude) + Offset;
        }
    }
}
