/*
 * Help menu for AR questions that slides in from the left and out again, with one click handler
 * per entry. Three of the entries open further screens through the GUI manager, and the others
 * only print a log message.
 */
using UnityEngine;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class ArProblemGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();

            // Each key must exist in the GameObjectRef on this object; the handler for each is
            // attached once here in Init.
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["ArFunction"]).OnClick += ArFunction_OnClick;
            EventTriggerListener.Get(refs["ArSignet"]).OnClick += ArSignet_OnClick;
            EventTriggerListener.Get(refs["MissArSignet"]).OnClick += MissArSignet_OnClick;
            EventTriggerListener.Get(refs["UnableArSignet"]).OnClick += UnableArSignet_OnClick;
            EventTriggerListener.Get(refs["AgainAr"]).OnClick += AgainAr_OnClick;
            EventTriggerListener.Get(refs["HintSignet"]).OnClick += HintSignet_OnClick;

        }

        /// <summary>
        /// Same pattern as the other help screens: hide, snap to x -1000 and open there, then
        /// animate to 0 over 0.35 seconds.
        /// </summary>
        public override void Open()
        {

            _rectTransform.gameObject.SetActive(false);

            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }
        /// <summary>
        /// Closing is deferred until the panel has slid back to x -1000.
        /// </summary>
        public override void Close()
        {
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }
        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
        void ArFunction_OnClick(GameObject obj)
        {
            print("ar功能");
            GuiManager.Instance.Open<OutRunArGui>();
        }
        /// <summary>
        /// These handlers only write a log line and open no screen.
        /// </summary>
        void ArSignet_OnClick(GameObject obj)
        {
            print("去新界面");
        }
        void MissArSignet_OnClick(GameObject obj)
        {
            print("错过盖章");
        }
        void UnableArSignet_OnClick(GameObject obj)
        {
            print("无法盖章");
            GuiManager.Instance.Open<UnableArGui>();
        }
        void AgainAr_OnClick(GameObject obj)
        {
            print("再次ar");
            GuiManager.Instance.Open<AgainArGui>();
        }
        void HintSignet_OnClick(GameObject obj)
        {
            print("ar盖章");
        }

    }
}
