/*
 * Acts as a menu: Init binds three buttons, and each click logs a label and asks GuiManager to
 * open one other screen, the videos, the VR scene or the play introduction.
 */
using UniRx;
using UnityEngine;
using FensaBex.Common;
namespace TaldeTec
{
    public class IntroductionGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = this.GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            EventTriggerListener.Get(refs["VideoBtn"]).OnClick += Video_OnClick;
            // The button named ArBtn is bound to the VR scene handler, and that handler logs
            // ArScene_OnClick.
            EventTriggerListener.Get(refs["ArBtn"]).OnClick += VrScene_OnClick;
            EventTriggerListener.Get(refs["PlayIntroBtn"]).OnClick += PlayIntro_OnClick;
        }

        private void Video_OnClick(GameObject obj)
        {
            print("Video_OnClick");
            GuiManager.Instance.Open<VideosGui>();
        }
        private void VrScene_OnClick(GameObject obj)
        {
            print("ArScene_OnClick");
            GuiManager.Instance.Open<VrSceneGui>();
        }
        private void PlayIntro_OnClick(GameObject obj)
        {
            print("PlayIntro_OnClick");
            GuiManager.Instance.Open<PlayIntroGui>();
        }
    }
}
