/*
 * Screen that builds its header asynchronously and opens VideosGui when its "StartFullBtn" is
 * clicked. Because OpenHeader is async void, Init returns before the header exists.
 */
namespace TaldeTec
{
    using FensaBex.Common;
    using DG.Tweening;
    using FensaBex.TaldeTec.View;
    using UnityEngine;

    public class ScenicAreaGui:BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);

            _startFullBtn = refs["StartFullBtn"];

            EventTriggerListener.Get(_startFullBtn).OnClick += StartFull_OnClick;
        }


        public override void Open()
        {
            base.Open();
        }

        private GameObject _resetFullBtn;
        private GameObject _startFullBtn;


        private GameObject _header;

        private async void OpenHeader(GameObjectRef refs)
        {
            // Stored before the await, so _header is set as soon as Init runs, even while the
            // header is still being created.
            _header = refs["Header"];
            var head = await GuiManager.Instance.CreateHeaderAsync(_header.transform);
            head.Init(this, "日光岩介绍", GuiHeader.HeaderType.Type01);
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void VideoFull(bool isOpen)
        {
        }

        private void HideImages(bool isOpen)
        {
        }

        private void ResetFull_OnClick(GameObject obj)
        {
        }

        private void StartFull_OnClick(GameObject obj)
        {
            // Opens VideosGui through GuiManager and leaves this screen open.
            GuiManager.Instance.Open<VideosGui>();
        }
    }
}
