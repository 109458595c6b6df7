/*
 * Drives the share screen. Each share command stores the target platform and captures a fixed
 * screen region. Once the PNG is written, its path goes to ShareService. Result handlers are
 * attached just before sharing and detached on success, failure or cancel, so handlers from a
 * finished attempt do not fire for the next.
 */
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using FensaBex.Common;
using uFrame.MVVM.Services;



namespace TaldeTec 
{
    public class ShareMainController : ShareMainControllerBase
    {
        /// <summary>
        /// Read in FinishShot only after the capture coroutine ends, so a second share command
        /// issued before then changes which platform gets the image.
        /// </summary>
        cn.sharesdk.unity3d.PlatformType _platformType;

        public override void InitializeShareMain(ShareMainViewModel viewModel)
        {
            base.InitializeShareMain(viewModel);
        }

        public override void Pop(ShareMainViewModel viewModel)
        {
            base.Pop(viewModel);
            viewModel.appName = Application.productName;
        }

        void CreatePic()
        {
            // The rect is layout units times ScreenLocalScale, and ScreenShot scales it again by
            // multiplyNum. With both at 1, this reads 686 by 1084 pixels, starting 32 right and
            // 200 up from the bottom-left.
            CaptureScreenService.Instance.SetScreenShot(new Rect(32
                * ScreenUtils.ScreenLocalScale, 200
                * ScreenUtils.ScreenLocalScale, 686
                * ScreenUtils.ScreenLocalScale, 1084
                * ScreenUtils.ScreenLocalScale), FinishShot);
        }

        public override void ShareWX(ShareMainViewModel viewModel)
        {
            base.ShareWX(viewModel);
            _platformType = cn.sharesdk.unity3d.PlatformType.WeChat;
            CreatePic();
        }

        public override void ShareQQ(ShareMainViewModel viewModel)
        {
            base.ShareQQ(viewModel);
            _platformType = cn.sharesdk.unity3d.PlatformType.QQ;
            CreatePic();
        }

        public override void ShareWEIBO(ShareMainViewModel viewModel)
        {
            base.ShareWEIBO(viewModel);
            _platformType = cn.sharesdk.unity3d.PlatformType.SinaWeibo;
            CreatePic();
        }

        public override void ShareWXFriend(ShareMainViewModel viewModel)
        {
            base.ShareWXFriend(viewModel);
            _platformType = cn.sharesdk.unity3d.PlatformType.WeChatMoments;
            CreatePic();
        }

        void FinishShot(string v1, Texture2D t2d)
        {
            // Subscribing only once the image exists ties these handlers to this share;
            // ClerShareEvents removes all three.
            ShareService.Instance.ShareFail += OnShareFail;
            ShareService.Instance.ShareSuccess += OnShareSuccess;
            ShareService.Instance.ShareCancel += OnShareCancel;

            ShareService.Instance.SetShare(_platformType, ShareService.Instance.SetImagePath(v1));
        }

        void OnShareSuccess()
        {
            // Success and failure each show a toast and then detach the handlers; cancel only
            // detaches them.
            Toast.Instance.ShowMessage("分享成功");
            ClerShareEvents();
        }

        void OnShareFail()
        {
            Toast.Instance.ShowMessage("分享失败");
            ClerShareEvents();
        }

        void OnShareCancel()
        {
            ClerShareEvents();
        }

        void ClerShareEvents()
        {
            if (ShareService.Instance.ShareFail != null)
                ShareService.Instance.ShareFail -= OnShareFail;
            if (ShareService.Instance.ShareSuccess != null)
                ShareService.Instance.ShareSuccess -= OnShareSuccess;
            if (ShareService.Instance.ShareCancel != null)
                ShareService.Instance.ShareCancel -= OnShareCancel;
        }

        public override void BackBtn(ShareMainViewModel viewModel)
        {
            base.BackBtn(viewModel);
            // The share GUI is closed by its registered name, which must match the name GuiManager
            // knows it by.
            GuiManager.Instance.Close("ShareGui");
        }
        
    }

}
