/*
 * Moves a video list item between its slot in the scroll list and a full-screen slot, and keeps
 * one video playing at a time. Awake gathers child objects from a GameObjectRef, records the list
 * and full-screen positions and hooks the QtVideoPlayer's full-screen and state callbacks. Start
 * then gives the player the URL of the bound VideoItemViewModel. When a player reports Playing,
 * the VideosGui's last-played player is paused if it is a different one and is then replaced.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using UnityEngine;
using UnityEngine.EventSystems;

namespace TaldeTec
{
    public class DrawVideoItem : DrawVideoItemBase
    {
        [SerializeField] private VideosGui mVideosGui;
        private Transform mFullScreenParent;
        private Transform mScrollContent;
        private GameObject mFullBg;
        private GameObject mName;
        private Vector2 mRectPos;
        private Vector2 mFullPos;
        private QtVideoPlayer mVideoPlayer;
        public override void Awake()
        {
            base.Awake();
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();

            mVideoPlayer = gameObjectRef["QtVideoPlayer"].GetComponent<QtVideoPlayer>();
            mName = gameObjectRef["Name"];
            mFullBg = gameObjectRef["Bg"];
            // Read before any reparenting, so NoFullScreen_OnClick can put the item back at this
            // exact spot in the scroll content.
            mRectPos = GetComponent<RectTransform>().anchoredPosition;
            mScrollContent = gameObjectRef["Content"].transform;
            mFullScreenParent = gameObjectRef["FullScreenPos"].transform;
            Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
            // This is half the canvas height, negated. With a 1920-high canvas the item goes to
            // (0, -960) under the full-screen parent.
            mFullPos = new Vector2(0,-canvas.GetComponent<RectTransform>().sizeDelta.y*0.5f);
            // The player's full-screen button and its playing state drive this item.
            mVideoPlayer.OnPlayerFull = full =>
            {
                if (full) FullScreen_OnClick();
                else NoFullScreen_OnClick();
            };
            // Using += adds to any handlers already on the player, while OnPlayerFull above is
            // assigned and so replaces any earlier one.
            mVideoPlayer.OnPlayerStateChanged += state =>
            {
                if (state == PlayerState.Playing) PlayVideo(mVideoPlayer);
            };
        }
        private void Start()
        {
            VideoItemViewModel vm = View.ViewModelObject as VideoItemViewModel;
            mVideoPlayer.SetUrl(vm.Url);
        }
        private void FullScreen_OnClick()
        {
            // Passing false keeps the local layout values, so the anchored position set below is
            // measured in the new parent.
            transform.SetParent(mFullScreenParent, false);
            mFullBg.SetActive(true);
            transform.rectTransform().anchoredPosition = mFullPos;
            mName.SetActive(false);
        }
        private void NoFullScreen_OnClick()
        {
            transform.SetParent(mScrollContent, false);
            mFullBg.SetActive(false);
            transform.rectTransform().anchoredPosition = mRectPos;
            mName.SetActive(true);
        }
        private void PlayVideo(QtVideoPlayer videoPlayer)
        {
            // The second check skips a repeated Playing report from the same player, so a video
            // never pauses itself.
            if (mVideosGui.mLastVideoPlay!=null&&mVideosGui.mLastVideoPlay!=videoPlayer)
            {
                mVideosGui.mLastVideoPlay.Pause_OnClick(null);
            }
            mVideosGui.mLastVideoPlay = videoPlayer;
        }
    }
}
