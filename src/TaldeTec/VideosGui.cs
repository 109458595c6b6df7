/*
 * Screen that closes itself when its back button is clicked and then pauses mLastVideoPlay, a
 * player set from outside, if one is assigned.
 */
namespace TaldeTec
{
    using FensaBex.TaldeTec.View;
    using DG.Tweening;
    using FensaBex.Common;
    using UnityEngine;


    public class VideosGui:BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["BackBtn"]).OnClick += Back_OnClick;
        }

        public QtVideoPlayer mLastVideoPlay;

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
            if (mLastVideoPlay != null)
            {
                // Calls the player's click handler directly, passing no clicked object.
                mLastVideoPlay.Pause_OnClick(null);
            }
        }
    }
}
