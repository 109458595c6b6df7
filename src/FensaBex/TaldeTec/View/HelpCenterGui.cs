/*
 * Help hub that slides in from x = -1000 and routes each button to a help screen through
 * GuiManager. Three category buttons open per-area problem lists, five numbered problem buttons
 * open specific answers, and the opinion button opens the feedback screen. Back closes this screen
 * through GuiManager.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using DG.Tweening;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    public class HelpCenterGui : BaseGui
    {
        public override void Init()
        {
            base.Init();

            GameObjectRef reference = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(reference["Back"]).OnClick += Back_OnClick;

            // The category buttons lead to the base, AR and map problem lists.
            EventTriggerListener.Get(reference["Base"]).OnClick += Base_OnClick;
            EventTriggerListener.Get(reference["Ar"]).OnClick += Ar_OnClick;
            EventTriggerListener.Get(reference["Map"]).OnClick += Map_OnClick;

            // Problems 1, 2, 3 and 5 open MapPathGui, UnableArGui, OutRunArGui and AgainArGui;
            // problem 4 only logs.
            EventTriggerListener.Get(reference["Problem1"]).OnClick += Problem1_OnClick;
            EventTriggerListener.Get(reference["Problem2"]).OnClick += Problem2_OnClick;
            EventTriggerListener.Get(reference["Problem3"]).OnClick += Problem3_OnClick;
            EventTriggerListener.Get(reference["Problem4"]).OnClick += Problem4_OnClick;
            EventTriggerListener.Get(reference["Problem5"]).OnClick += Problem5_OnClick;
            EventTriggerListener.Get(reference["OpinionBtn"]).OnClick += OpinionBtn_OnClick;
            
        }

        /// <summary>
        /// The panel is hidden and snapped off-screen, base.Open runs once the instant move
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
        /// The panel stays visible during the 0.35 s slide out and is closed by the base class only
        /// at its end.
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

        void Base_OnClick(GameObject obj)
        {
            print("基础功能");
            GuiManager.Instance.Open<BaseProblemGui>();
        }

        void Ar_OnClick(GameObject obj)
        {
            print("AR功能");
            GuiManager.Instance.Open<ArProblemGui>();
        }

        void Map_OnClick(GameObject obj)
        {
            print("地图功能");
            GuiManager.Instance.Open<MapProblemGui>();
        }

        void Problem1_OnClick(GameObject obj)
        {
            print("问题1");
            GuiManager.Instance.Open<MapPathGui>();
        }

        void Problem2_OnClick(GameObject obj)
        {
            print("问题2");
            GuiManager.Instance.Open<UnableArGui>();
        }

        void Problem3_OnClick(GameObject obj)
        {
            print("问题3");
            GuiManager.Instance.Open<OutRunArGui>();
        }

        void Problem4_OnClick(GameObject obj)
        {
            // Only logs; no screen is opened for this entry.
            print("问题4");
        }

        void Problem5_OnClick(GameObject obj)
        {
            print("问题5");
            GuiManager.Instance.Open<AgainArGui>();
        }

        void OpinionBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<OpinionGui>();
        }
        
    }
}
