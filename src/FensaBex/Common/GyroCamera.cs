/*
 * Drives a camera from the device gyroscope, optionally with a live front-camera image shown on a
 * world-space canvas. Init must run first: it finds the camera, enables the gyro, builds the front
 * camera in Front mode and leaves the rig inactive. Play and Stop then toggle the rig and the
 * front camera together, and OnDestroy undoes both.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class GyroCamera : MonoBehaviour
    {
        [SerializeField] private Canvas _frontCameraCanvas;
        [SerializeField] private GameObject _frontCameraPRefab;

        /// <summary>
        /// camera镜像 只获取陀螺仪值
        /// </summary>
        private readonly Quaternion _quaMult = new Quaternion(0, 0, 1, 0);

        public Camera Main { get; private set; }

        private WebCamera _frontCamera;

        private const float CameraMoveSmooth = 0.4f;

        public enum GyroCameraType
        {
            Default = 0,

            Front = 1
        }

        public void Init(GyroCamera.GyroCameraType type)
        {
            // Main is set only here, so Init has to run before the object becomes active, since
            // LateUpdate reads it.
            Main = transform.GetChild(0).gameObject.GetComponent<Camera>();
            transform.localEulerAngles = new Vector3(90, 90, 0);
            Input.gyro.enabled = true;

            switch (type)
            {
                case GyroCameraType.Default:
                    break;

                case GyroCameraType.Front:
                    _frontCameraCanvas.renderMode = RenderMode.WorldSpace;
                    _frontCameraCanvas.worldCamera = Main;
                    _frontCamera = Instantiate(_frontCameraPRefab).GetComponent<WebCamera>();
                    // Parented beside this rig rather than under it, which is why OnDestroy
                    // destroys it explicitly.
                    _frontCamera.transform.SetParent(transform.parent, false);
                    _frontCamera.Init();

                    //美术资源是反的
                    float angle = 90;
                    // Width and height are passed swapped to match the 90 degree turn.
                    _frontCamera.ResetRawImageSizeAndAngle(new Vector2(Screen.height, Screen.width), angle);
                    break;
            }

            gameObject.SetActive(false);
        }

        void OnDestroy()
        {
            Input.gyro.enabled = false;
            if (_frontCamera != null)
            {
                Destroy(_frontCamera.gameObject);
            }
        }

        void LateUpdate()
        {
            // Quaternion (0,0,1,0) is a half turn about Z, applied after the gyro attitude. Each
            // frame closes 40% of the remaining gap, so a 100 degree offset becomes 60, then 36;
            // the speed depends on frame rate.
            Main.transform.localRotation = Quaternion.Slerp(Main.transform.localRotation, Input.gyro.attitude * _quaMult, CameraMoveSmooth);
        }

        public void Play()
        {
            if (_frontCamera != null)
            {
                _frontCamera.gameObject.SetActive(true);
            }
            gameObject.SetActive(true);
            if (_frontCamera != null)
            {
                _frontCamera.Play();
            }
        }

        public void Stop()
        {
            if (_frontCamera != null)
            {
                _frontCamera.gameObject.SetActive(false);
            }
            gameObject.SetActive(false);
            if (_frontCamera != null)
            {
                _frontCamera.Stop();
            }
        }
    }
}
