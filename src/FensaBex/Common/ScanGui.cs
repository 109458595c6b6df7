/*
 * Runs the AR scan screen's lifecycle: Open turns on the camera's scan mode and subscribes
 * TargetChanged to the image-target helper, and Close undoes both and stops any playing video.
 * Target events reach only an open scan.
 */
using Assets.Code.Common.BaseClasses;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// The AR scan: the AR camera films while the screen is open; an image target found plays its video
    /// (ArVideoController), lost stops it. Back shows the main screen again, which the scan hid.
    /// </summary>
    public class ScanGui : BaseArScanGui
    {
        public override void Init()
        {
            base.Init();
            EventTriggerListener.Get(GetComponent<GameObjectRef>()["Back"]).OnClick += o =>
            {
                // GuiManager.Close also reopens any screens that an OpenBack of this scan hid;
                // MainGui, found by type name, is then opened either way, or skipped if no such
                // screen exists.
                GuiManager.Instance.Close(this);
                var main = GuiManager.Instance.GetGui("MainGui");
                if (main != null)
                {
                    main.Open();
                }
            };
        }

        public override void Open()
        {
            base.Open();
            CameraHelper.Instance.SetScan(true);
            if (ImageTargetsHelp.Instance != null)
            {
                // The matching removal in Close keeps one handler for each Open and Close pair.
                ImageTargetsHelp.Instance.OnChange1 += TargetChanged;
            }
        }

        public override void Close()
        {
            base.Close();
            if (ImageTargetsHelp.Instance != null)
            {
                ImageTargetsHelp.Instance.OnChange1 -= TargetChanged;
            }

            // Without this stop, a video started by a found target would keep playing after the
            // scan closes.
            if (ArVideoController.Instance != null && ArVideoController.Instance.IsPlaying)
            {
                ArVideoController.Instance.Stop();
            }

            CameraHelper.Instance.SetScan(false);
        }

        private void TargetChanged(Transform target, bool found, string imageName)
        {
            if (found)
            {
                // The found target's image name picks the video; a lost target stops playback only
                // if something is playing.
                ArVideoController.Instance.LoadAndPlayVideo(imageName);
            }
            else if (ArVideoController.Instance.IsPlaying)
            {
                ArVideoController.Instance.Stop();
            }
        }
    }
}
