/*
 * Captures the screen or a camera's view into a texture, writes it as a PNG named ScreenShot.png,
 * and passes the file path and texture to an optional callback. Each public Set method starts a
 * coroutine that waits for the end of the frame before reading pixels, so the frame is fully
 * drawn. CaptureScreenUI reads at once and returns the texture instead. All captures except
 * CaptureScreenUI take their folder from PathForFile, and every capture overwrites the previous
 * file of that name in its folder.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using uFrame.Kernel;
using UniRx;
using System.IO;
using System;


using uFrame.Serialization;
using FensaBex.Common.Delegates;
using FensaBex.Common;


namespace TaldeTec
{
    public class CaptureScreenService : CaptureScreenServiceBase {
        /// <summary>
        /// Set in Setup, so it stays null until Setup has run; ShareMainController reaches the
        /// service only through it.
        /// </summary>
        public static CaptureScreenService Instance { get; private set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public void SetScreenShotMultiCamera(Rect rect, NotifierStrTexture2D finish = null)
        {
            StartCoroutine(ScreenShotMultiCamera(rect, finish));
        }

        IEnumerator ScreenShotMultiCamera(Rect rect, NotifierStrTexture2D finish = null)
        {
            yield return new WaitForEndOfFrame();

            var cam1 = CameraHelper.Instance.UiCamera;
            var cam2 = CameraHelper.Instance.ScanCamera;

            // Only the rect's size is used here; rect.x and rect.y play no part in this capture.
            RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 20);
            // Order matters: the scan camera draws first and the UI camera second into the same
            // texture, so the UI lands on top unless the UI camera clears it.
            cam2.targetTexture = rt;
            cam2.Render();

            cam1.targetTexture = rt;
            cam1.Render();

            // ReadPixels copies from RenderTexture.active, so the render texture must be made
            // active before reading.
            RenderTexture.active = rt;
            Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
            screenShot.ReadPixels(new Rect(0, 0, rect.width, rect.height), 0, 0);
            screenShot.Apply();
            // Detaching the texture lets both cameras draw to the screen again before the texture
            // is destroyed.
            cam1.targetTexture = null;
            cam2.targetTexture = null;
            RenderTexture.active = null;
            Destroy(rt);
            byte[] bytes = screenShot.EncodeToPNG();
            string pgPath = PathForFile("ScreenShot.png");
            File.WriteAllBytes(pgPath, bytes);
            if (finish != null)
                finish(pgPath, screenShot);
        }

        public static Texture2D CaptureScreenUI(Rect rect)
        {
            // Scales the rect from base layout units to real pixels. For example, on a screen
            // twice BASE_W wide, a width of 100 becomes 200. ReadPixels reads the active render
            // target, so the caller must call this when the frame is already drawn.
            Texture2D screenShot = new Texture2D((int)(rect.width * ScreenUtils.screenWidth / ScreenUtils.BASE_W)
                , (int)(rect.height * ScreenUtils.screenHeight / ScreenUtils.BASE_H)
                , TextureFormat.RGB24, false);
            // The origin is scaled by the same ratios as the size, so the same layout region is
            // read at any resolution.
            screenShot.ReadPixels(new Rect(rect.x * ScreenUtils.screenWidth / ScreenUtils.BASE_W, rect.y * ScreenUtils.screenHeight / ScreenUtils.BASE_H
                , screenShot.width, screenShot.height), 0, 0);  // 根据设置缩放
            screenShot.Apply();

            byte[] bytes = screenShot.EncodeToPNG();
            // Unlike the other captures, this one saves directly under persistentDataPath rather
            // than using PathForFile.
            string pgPath = Path.Combine(Application.persistentDataPath, "ScreenShot.png");//persistentDataPath下的路径
            File.WriteAllBytes(pgPath, bytes);
            return screenShot;
        }

        public void SetScreenShotCamera(Camera cam, Rect rect, Vector2 size, NotifierStrTexture2D finish = null)
        {
            StartCoroutine(ScreenShotCamera(cam, rect, size, finish));
        }

        /// <summary>
        /// 相机截图
        /// </summary>
        /// <param name="cam"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        IEnumerator ScreenShotCamera(Camera cam, Rect rect, Vector2 size, NotifierStrTexture2D finish = null)
        {
            yield return new WaitForEndOfFrame();
            // A depth of 0 gives the texture no depth buffer; the texture is sized by size, while
            // the saved image is sized by rect.
            RenderTexture rt = new RenderTexture((int)size.x, (int)size.y, 0);
            cam.targetTexture = rt;
            cam.Render();
            RenderTexture.active = rt;
            Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
            // The rect is read from the camera's render texture, so it must fit inside size or
            // ReadPixels goes out of bounds.
            screenShot.ReadPixels(rect, 0, 0);
            screenShot.Apply();
            cam.targetTexture = null;
            RenderTexture.active = null;
            Destroy(rt);
            byte[] bytes = screenShot.EncodeToPNG();

            string pgPath = PathForFile("ScreenShot.png");
            File.WriteAllBytes(pgPath, bytes);
            if (finish != null)
                finish(pgPath, screenShot);
        }

        /// <summary>
        /// 截取屏幕范围
        /// </summary>
        /// <param name="rect"></param>
        public void SetScreenShot(Rect rect, NotifierStrTexture2D finish = null)
        {
            StartCoroutine(ScreenShot(rect, finish));
        }

        public IEnumerator ScreenShot(Rect rect, NotifierStrTexture2D finish = null)
        {
            yield return new WaitForEndOfFrame();
            float multiply = ScreenUtils.multiplyNum;
            // Example: with multiplyNum 2, a rect of 32, 200, 686, 1084 gives a 1372 by 2168
            // texture read from 64, 400. The mipmap flag means Apply also builds the mip levels.
            Texture2D screenShot = new Texture2D((int)(rect.width * multiply), (int)(rect.height * multiply), TextureFormat.ARGB32, true);
            screenShot.ReadPixels(new Rect(rect.x * multiply, rect.y * multiply
                , screenShot.width, screenShot.height)
                , 0, 0);  // 根据设置缩放
            screenShot.Apply();

            byte[] bytes = screenShot.EncodeToPNG();
            string pgPath = PathForFile("ScreenShot.png");
            File.WriteAllBytes(pgPath, bytes);
            if (finish != null)
                finish(pgPath,screenShot);
        }

        public void SetScreenShotInver(Rect rect, NotifierStrTexture2D finish = null)
        {
            StartCoroutine(ScreenShotInver(rect, finish));
        }

        /// <summary>
        /// 截取屏幕范围
        /// </summary>
        /// <param name="rect"></param>
        public IEnumerator ScreenShotInver(Rect rect, NotifierStrTexture2D finish = null)
        {
            yield return new WaitForEndOfFrame();
            float multiply = ScreenUtils.multiplyNum;
            // Uses the same multiplyNum scaling and the same ARGB32 format with mipmaps as
            // ScreenShot.
            Texture2D screenShot = new Texture2D((int)(rect.width * multiply), (int)(rect.height * multiply), TextureFormat.ARGB32, true);
            screenShot.ReadPixels(new Rect(rect.x * multiply, rect.y * multiply
                , screenShot.width, screenShot.height)
                , 0, 0);  // 根据设置缩放
            screenShot.Apply();
            byte[] bytes = screenShot.EncodeToPNG();
            string pgPath = PathForFile("ScreenShot.png");
            File.WriteAllBytes(pgPath, bytes);
            if (finish != null)
                finish(pgPath, screenShot);
        }

        /// <summary>
        /// Picks a writable folder per platform by trimming known path segments. If a path holds no
        /// '/', LastIndexOf returns -1 and Substring throws.
        /// </summary>
        public string PathForFile(string filename)
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // Example: for a path ending in "/App/Documents", dropping five characters leaves
                // "/App/Docu". Cutting at the last '/' leaves "/App", so the result is
                // "/App/Documents/ScreenShot.png".
                string path = Application.persistentDataPath.Substring(0, Application.persistentDataPath.Length - 5);
                path = path.Substring(0, path.LastIndexOf('/'));
                return Path.Combine(Path.Combine(path, "Documents"), filename);
            }
            else if(Application.platform == RuntimePlatform.Android)
            {
                string path = Application.persistentDataPath;
                // On Android the file goes in the parent folder of persistentDataPath.
                path = path.Substring(0, path.LastIndexOf('/'));
                return Path.Combine(path, filename);
            }
            else
            {
                // On other platforms the file goes in the folder that holds dataPath.
                string path = Application.dataPath;
                path = path.Substring(0, path.LastIndexOf('/'));
                return Path.Combine(path, filename);
            }
        }
    }
    
}
