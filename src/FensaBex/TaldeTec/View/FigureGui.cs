/*
 * Shows the figure card earned at an explore point and the prompts around it. SetArgs parses the
 * explore id and starts FigureGuiView.SetData without waiting; the screen then reacts to published
 * events: ShowFigureHintEvent plays the sliding hint and enables taps on its background, a tap
 * asks FigureGuiView to show the figure, and ShowFigureEvent reveals the figure panel with buttons
 * chosen by figure type. Relation items call ClickRelationHint, and ShowFigureRelationEvent stores
 * the explore id that RelateGetBtn later publishes. In this class, RouteService is used only by
 * the share button.
 */
using System;
using UnityEngine.EventSystems;
using UniRx;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// FigureGUI
    /// </summary>
    public class FigureGui : BaseGui
    {
        public FigureGuiView FigureGuiView;
        public RouteService RouteService;
        
        private FigureHintAnim _figureHintAnim;
        
        private GameObject _hint;
        private GameObject _figure;
        private Text _hintText;
        private Text _felateFigureText;
        private int _exploreId;
        
        private GameObject _recordNextBtn ;
        private GameObject _arBtn ;
        private GameObject _shareBtn;
        private GameObject _nextBtn;
        private GameObject _exploreBtn ;
        
        private GameObject _relateFigureHint;
        private int _relateExploreId;
        
        /// <summary>
        /// Stays false until the first ShowFigureHintEvent, so taps on the hint background before
        /// the hint appears are ignored.
        /// </summary>
        private bool _canClick;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // Resolved from the kernel container; the share button handler relies on this having
            // run first.
            RouteService = uFrame.Kernel.uFrameKernel.Container.Resolve<RouteService>();
        }

        public override void Init()
        {
            base.Init();
            var objRef = GetComponent<GameObjectRef>();
            _hint = objRef["Hint"];
            _figure = objRef["Figure"];
            _figureHintAnim = GetComponent<FigureHintAnim>();
            
            _hintText = objRef["HintText"].GetComponent<Text>();
            _felateFigureText = objRef["RelateFigureText"].GetComponent<Text>();
            
            
            

            EventTriggerListener.Get(objRef["HintBg"]).OnClick += HintBg_OnClick;
            EventTriggerListener.Get(objRef["CollectText"]).OnClick += CollectText_OnClick;
            EventTriggerListener.Get(objRef["Close"]).OnClick += Close_OnClick;
            EventTriggerListener.Get(objRef["RelateBtn"]).OnClick += RelateBtn_OnClick;
            EventTriggerListener.Get(objRef["RelateGetBtn"]).OnClick += RelateGetBtn_OnClick;

            _recordNextBtn = objRef["RecordNextBtn"];
            _arBtn = objRef["ARBtn"];
            _shareBtn = objRef["ShareBtn"];
            _nextBtn = objRef["NextBtn"];
            _exploreBtn = objRef["ExploreBtn"];
            _relateFigureHint = objRef["RelateFigureHint"];

            EventTriggerListener.Get(_recordNextBtn).OnClick += RecordNextBtn_OnClick;
            EventTriggerListener.Get(_arBtn).OnClick += ARBtn_OnClick;
            EventTriggerListener.Get(_shareBtn).OnClick += ShareBtn_OnClick;
            EventTriggerListener.Get(_nextBtn).OnClick += NextBtn_OnClick;
            EventTriggerListener.Get(_exploreBtn).OnClick += ExploreBtn_OnClick;
            
            this.OnEvent<ShowFigureEvent>().Subscribe(ShowFigure).DisposeWith(this);
            this.OnEvent<ShowFigureRelationEvent>().Subscribe(ShowRelationHint).DisposeWith(this);
            this.OnEvent<ShowFigureHintEvent>().Subscribe(OpenHintText).DisposeWith(this);
            
        }

        public override void Open()
        {
            base.Open();
            // Both panels start hidden each time the screen opens; only the event handlers below
            // reveal them.
            _hint.SetActive(false);
            _figure.SetActive(false);
        }

        public override void Close()
        {
            base.Close();
            GuiManager.Instance.Close(this);
        }
        
        public override void SetArgs()
        {
            base.SetArgs();
            // With no arguments, the previous _exploreId and figure data stay as they were.
            if (args.Length == 0)
            {
                return;
            }
            // ToString followed by int.Parse accepts a boxed int or a numeric string; anything
            // else throws FormatException.
            _exploreId = int.Parse(args[0].ToString());
            
            GetFigures(_exploreId);
        }

        async void GetFigures(int exploreId)
        {
           // Because this is async void, SetArgs returns before the data is set, and the caller
           // cannot observe the result or a failure.
           await FigureGuiView.SetData(exploreId);
        }

        private void RefreshData()
        {
            FigureGuiView.NextFigure();
        }

        void OpenHintText(ShowFigureHintEvent evt)
        {
            print("打开界面");
            // Only Person figures set the hint text; other types keep whatever text was there
            // before.
            if (evt._figureType == FigureType.Person)
            {
                _hintText.text = "获得人物图鉴 " + evt._name;
            }
            _canClick = true;
            _figureHintAnim.OpenFigureHint();
        }

        void HintBg_OnClick(GameObject obj)
        {
            if (_canClick)
            {
                ShowFigure();
            }
        }
        
        void ShowFigure()
        {
            FigureGuiView.ShowFigure();
        }

        void Close_OnClick(GameObject obj)
        {
            print("关闭");
            GuiManager.Instance.Close(this);
        }

        

        /// <summary>
        /// Swaps the hint panel for the figure panel; the parameterless ShowFigure above is the one
        /// that calls FigureGuiView.
        /// </summary>
        void ShowFigure(ShowFigureEvent evt)
        {
            Type(evt._figureType);
            _hint.SetActive(false);
            _figure.SetActive(true);
        }

        void CollectText_OnClick(GameObject obj)
        {
            print("收藏栏");
        }

        void RecordNextBtn_OnClick(GameObject obj)
        {
            print("录音带下一步");
        }

        void ARBtn_OnClick(GameObject obj)
        {
            print("ar合影");
        }

        async void ShareBtn_OnClick(GameObject obj)
        {
            print("分享");
            // The share screen takes the explore's Type and SubType, looked up by the id from
            // SetArgs.
            var exploreDto =  await RouteService.GetExploreById(_exploreId);
            GuiManager.Instance.Open<ShareGui>(exploreDto.Type, exploreDto.SubType);
        }

        void NextBtn_OnClick(GameObject obj)
        {
            print("下一步");
            RefreshData();
        }

        void ExploreBtn_OnClick(GameObject obj)
        {
            print("探索");
            // Passes null because Close_OnClick never reads its argument.
            Close_OnClick(null);
        }

        private void Type(FigureType figureType)
        {
            // The AR photo and next buttons appear only for Person figures; every other type hides
            // both.
            _arBtn.SetActive(figureType == FigureType.Person);
            _nextBtn.SetActive(figureType == FigureType.Person);
        }

        public void ClickRelationHint(FigureRelationDto figureRelation)
        {
            // Reached from RelateItem clicks; publishes the related figure and explore ids, then
            // sets the relate text to a message naming that figure.
            this.Publish(new ClickFigureRelationEvent()
            {
                FigureRelationId = figureRelation.FigureId,
                ExploreId = figureRelation.ExploreId
            });
           
            _felateFigureText.text = "您还没有获得" + figureRelation.Name;
            
        }

        void ShowRelationHint(ShowFigureRelationEvent evt)
        {
            print("探索点Id"+evt.ExploreId + "这个图鉴没有");
            // Kept so that RelateGetBtn_OnClick can publish it after the user chooses to go there.
            _relateExploreId = evt.ExploreId;
            _relateFigureHint.SetActive(true);
        }

        void RelateBtn_OnClick(GameObject obj)
        {
            print("确定");
            _relateFigureHint.SetActive(false);
            
        }

        /// <summary>
        /// Closes this screen and asks the explore list to show the related explore point, where
        /// the missing card can be earned.
        /// </summary>
        void RelateGetBtn_OnClick(GameObject obj)
        {
            print("如何获得");
            GuiManager.Instance.Close(this);
            this.Publish(new ClickExploreItemEvent()
            {
                ExploreId = _relateExploreId
            });
            
        }

    }
}
