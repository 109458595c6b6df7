using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Holds the two cameras: UiCamera draws the UI, ScanCamera is the AR camera that films the
    /// world while scanning. Unset cameras are found by their scene names "UICamera" and
    /// "ARCamera", or made.
    /// </summary>
    public class CameraHelper : MonoBehaviour
    {
        private static CameraHelper _instance;

        public Camera UiCamera;
        public Camera ScanCamera;

        public static CameraHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("CameraHelper");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<CameraHelper>();
                }

                return _instance;
            }
        }

        private void Awake()
        {
            _instance = this;
            if (UiCamera == null)
            {
                UiCamera = FindCamera("UICamera");
            }

            if (ScanCamera == null)
            {
                ScanCamera = FindCamera("ARCamera");
            }
        }

        /// <summary>
        /// Turns the AR camera, and what hangs under it, on or off.
        /// </summary>
        public void SetScan(bool scan)
        {
            ScanCamera.gameObject.SetActive(scan);
        }

        private Camera FindCamera(string cameraName)
        {
            var go = GameObject.Find(cameraName);
            if (go == null)
            {
                go = new GameObject(cameraName);
                go.transform.SetParent(transform, false);
            }

            var cam = go.GetComponent<Camera>();
            return cam != null ? cam : go.AddComponent<Camera>();
        }
    }
}
