/*
 * Share popup that loads an image from the server, captures it as a screenshot and hands the file
 * to a SharePanel. SetArgs takes the image path from args[0] and the date label position from
 * args[1]. Once the sprite is set, its callback runs CreateUi, which creates the panel on first
 * use, hides its frame and requests a capture of the image area from the UI camera. ShareFinish
 * gives the panel the file name and shows the frame again.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ShareGui : BaseGui
    {
        public UserInfoView UserView;
        private Image _shareImage;

        private RectTransform _sharedatePos;

        private SharePanel _sharePanel;
        public System.Action BackAction;

        public override void Init()
        {
            base.Init();
            var br = this.GetComponent<GameObjectRef>();
            this._shareImage = br["ShareImage"].GetComponent<Image>();
            this._sharedatePos = br["ShareDate"].GetComponent<RectTransform>();
            EventTriggerListener.Get(br["Bg"]).OnClick += (GameObject o) => { GuiManager.Instance.Close(this); };
        }

        public override async void SetArgs()
        {
            base.SetArgs();

            // Null on the first open, since the panel is created only in CreateUi.
            this._sharePanel?.ShowFrame(true);

            var imagePath = args[0].ToString();
            if (!string.IsNullOrEmpty(imagePath))
            {
                var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(imagePath);
                this._shareImage.ChangeImageSprite(texture, Action_shareImage);
            }

            // args[1] is "x,y" with y negated, so "120,45" places the date at (120,-45). A null
            // args[1] throws on ToString.
            if (!string.IsNullOrEmpty(args[1].ToString()))
            {
                var pointArray = args[1].ToString().Split(',');
                //点位调整;
                var vector2 = new Vector2(float.Parse(pointArray[0]), -float.Parse(pointArray[1]));
                this._sharedatePos.anchoredPosition = vector2;
            }

            UserView.UserInfo?.ExecuteGetUserInfo();
        }


        public override void Close()
        {
            base.Close();
            this.BackAction?.Invoke();
        }

        private void Action_shareImage()
        {
            CreateUi(this.GetComponent<GameObjectRef>());
        }

        private async void CreateUi(GameObjectRef refs)
        {
            if (this._sharePanel == null)
            {
                this._sharePanel =
                    await GuiManager.Instance.CreateUIGameObject<SharePanel>(refs["ShareBottom"].transform, true);
                this._sharePanel.ShareCallback = () => { };
                this._sharePanel.BackAcion = () => { GuiManager.Instance.Close(this); };
            }

            this._sharePanel.ShowFrame(false);
            //显示的整体区域
            var rect0 = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
            var imageRect = this._shareImage.GetComponent<RectTransform>();

            // Capture rect centred on the canvas and offset by 75 on y: a 1080x1920 canvas and an
            // 800x1200 image give x 140 and y 435.
            const float offsetHeight = 75f;
            //显示自身区域
            var rect1 =
                new Rect((rect0.x - imageRect.sizeDelta.x) * 0.5f, (rect0.y - imageRect.sizeDelta.y) * 0.5f + offsetHeight,
                    imageRect.sizeDelta.x, imageRect.sizeDelta.y);
            CaptureScreenService.Instance.SetScreenShotCamera(CameraHelper.Instance.UiCamera, rect1, rect0,
                ShareFinish);
        }

        private void ShareFinish(string filename, Texture2D texture2)
        {
            // The frame hidden in CreateUi is shown again only once the capture has produced a
            // file.
            this._sharePanel.ImagePath = filename;
            this._sharePanel.ShowFrame(true);
        }
    }
}
