/*
 * Map help list that slides in from x = -1000 and out again before closing. Its Path button opens
 * MapPathGui, Lbs opens MapFunctionGui, and Back closes this screen through GuiManager.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using DG.Tweening;

namespace FensaBex.TaldeTec.View
{
    public class MapProblemGui : BaseGui
    {
        public override void Init()
        {
            base.Init();

            GameObjectRef reference = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(reference["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(reference["Path"]).OnClick += Path_OnClick;
            EventTriggerListener.Get(reference["Lbs"]).OnClick += Lbs_OnClick;
            
        }

        /// <summary>
        /// The panel is hidden and placed at x = -1000, base.Open runs once that instant move
        /// completes, then it slides to 0 over 0.35 s.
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
        /// base.Close waits for the 0.35 s slide back.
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

        void Path_OnClick(GameObject obj)
        {
            print("路线");
            // MapPathGui is also reachable from problem 1 in HelpCenterGui.
            GuiManager.Instance.Open<MapPathGui>();
        }

        void Lbs_OnClick(GameObject obj)
        {
            print("定位");
            GuiManager.Instance.Open<MapFunctionGui>();
        }
    }
}
