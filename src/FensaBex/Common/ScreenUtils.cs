using UnityEngine;

namespace FensaBex.Common
{
    public static class ScreenUtils
    {
        public const float CAMERA_SIZE_H = 3.75f;
        public const float BASE_W = 750f;
        public const float BASE_H = 1334f;
        /// <summary>
        /// Equals 375/667, the width over height of the 750x1334 base.
        /// </summary>
        public const float BASE_ASPECTRATIO = 0.5622189f; //375/667f

        public static float screenWidth;
        public static float screenHeight;
        public static float screenAspectRatio;
        //屏幕大小与基准大小比值，当宽高比小于基准
        //按高度比缩放，大于基准时按宽度比缩放
        public static float ScreenLocalScale;
        public static Rect screenRect;

        public static float cameraWidth;
        public static float cameraHeight;
        public static float cameraAspectRatio;
        public static Rect cameraRect;

        public static Vector2 canvasSize;

        public static float multiplyNum; //像素转换倍数

        public static Vector2 MainCanvasSize;

        public static void Init()
        {
            Camera cam = CameraHelper.Instance.UiCamera;

            screenWidth = Screen.width;
            screenHeight = Screen.height;
            screenAspectRatio = screenWidth / screenHeight;

            screenRect = new Rect(0, 0, screenWidth, screenHeight);

            // A ratio below 1 means the screen is wider than the base. ScreenLocalScale is the
            // larger ratio over the smaller, so it is at least 1: the canvas side that outgrows the
            // base over the base. Example: 1080x1920 is 0.5625, which gives about 1.0005.
            if (BASE_ASPECTRATIO / screenAspectRatio < 1)
            {
                ScreenLocalScale = screenAspectRatio / BASE_ASPECTRATIO;
                multiplyNum = cam.pixelHeight / BASE_H;
            }
            else
            {
                ScreenLocalScale = BASE_ASPECTRATIO / screenAspectRatio;
                multiplyNum = cam.pixelWidth / BASE_W;
            }

            // Capped at 1, so the pixel factor never enlarges past the base size.
            if (multiplyNum >= 1)
                multiplyNum = 1;

            // Also needs the "Canvas" GameObject.
            MainCanvasSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        }

        public static float OneSideLocalScale()
        {
            // Unlike ScreenLocalScale, this ratio is not inverted for wide screens, so it goes
            // below 1 there.
            return BASE_ASPECTRATIO / screenAspectRatio;
        }

        /// <summary>
        /// canvas_scale = 2*camera.size/canvasSize.height
        /// </summary>
        public static float canvasScale = 0.005622189f;

        public static void AspectRatio()
        {
            // Reads the screen size, so Init must run first. The camera's height over width is
            // kept between 1.7 and 2.
            float heightOverWidth = screenHeight / screenWidth;
            if (heightOverWidth > 2) //大于2:1
            {
                cameraAspectRatio = 2;
                cameraWidth = Screen.width;
                cameraHeight = cameraAspectRatio * cameraWidth;
            }
            else if (heightOverWidth < 1.7f)
            {
                cameraAspectRatio = 1.7f;
                cameraHeight = Screen.height;
                cameraWidth = cameraHeight / cameraAspectRatio;
            }
            else
            {
                cameraAspectRatio = heightOverWidth;
                cameraWidth = Screen.width;
                cameraHeight = Screen.height;
            }

            // Centres the rect. Each offset is half the unused width or height.
            cameraRect = new Rect(
                (Screen.width - cameraWidth) / 2f,
                (Screen.height - cameraHeight) / 2f,
                cameraWidth,
                cameraHeight);

            // Keeps the base height of 1334 and sets width to 1334 over the ratio. Example: 1.7
            // gives 784.7.
            canvasSize = new Vector2(BASE_H / cameraAspectRatio, BASE_H);
        }

        public static void ApplyPixelRect(Camera camera)
        {
            // cameraRect stays zero-sized until AspectRatio has run.
            camera.pixelRect = cameraRect;
        }
    }
}
