using FensaBex.Common;

namespace TaldeTec
{
    /// <summary>
    /// Opens and closes the device camera that the AR screens film through: the AR camera of CameraHelper.
    /// </summary>
    public class CameraDeviceHelper
    {
        public static readonly CameraDeviceHelper Instance = new CameraDeviceHelper();

        public void OpenCameraDevice()
        {
            CameraHelper.Instance.SetScan(true);
        }

        public void CloseCameraDevice()
        {
            CameraHelper.Instance.SetScan(false);
        }
    }
}
