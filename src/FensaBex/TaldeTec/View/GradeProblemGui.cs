/*
 * Panel that slides in from the left and links to the award help and grade rules screens, closing
 * itself through GuiManager on Back.
 */
using UnityEngine;
using FensaBex.Common;
using DG.Tweening;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    public class GradeProblemGui : BaseGui
    {

        public override void Init()
        {
            base.Init();

            GameObjectRef reference = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(reference["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(reference["Award"]).OnClick += Award_OnClick;
            EventTriggerListener.Get(reference["Grade"]).OnClick += Grade_OnClick;

        }

        /// <summary>
        /// The panel is hidden and placed at x = -1000 before base.Open, then slides to 0 over 0.35
        /// s.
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
        /// base.Close waits for the 0.35 s slide back to x = -1000.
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

        void Award_OnClick(GameObject obj)
        {
            // Opening another screen leaves this one open underneath it.
            GuiManager.Instance.Open<AwardHelpGui>();
        }

        void Grade_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<GradeRulesGui>();
        }
    }
}
