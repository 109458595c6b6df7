/*
 * Drives the question screen for one explore point. Init looks up its parts by name, hooks the
 * close and next buttons, and gives the PlaceQuestionView an EndHandle that swaps the question for
 * the end tip; two event subscriptions let other code lock the option buttons or mark one right or
 * wrong. SetArgs takes the explore id, clears IsEnd and publishes RefreshQuestionViewEvent; the
 * next button then either advances with RefreshProcess or, once IsEnd is set, closes and may open
 * FigureGui. Parts are shown and hidden by setting localScale to one or zero, which leaves them
 * active.
 */
using System;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ExploreQuestionGui : BaseGui
    {
        [SerializeField] private PlaceQuestionView _view;
        [SerializeField] private AnswerView[] _optionBtns;
        private Text _dialogText;
        private GameObject _noteGo;
        private GameObject _nextBtnGo;
        private GameObject _tipGo;
        private GameObject _endTipGo;
        private GameObject _questionGo;
        private GameObject _answerType1;
        private GameObject _answerType2;

        public override void Init()
        {
            base.Init();
            var go = GetComponent<GameObjectRef>();
            _tipGo = go["Tip"];
            _noteGo = go["Note"];
            _endTipGo = go["EndTip"];
            _nextBtnGo = go["NextBtn"];
            _questionGo = go["Question"];
            _answerType1 = go["AnswersTypeOne"];
            _answerType2 = go["AnswersTypeTow"];
            EventTriggerListener.Get(go["CloseBtn"]).OnClick += Close_Click;
            EventTriggerListener.Get(_nextBtnGo).OnClick += Next_Click;
            _view.EndHandle = () =>
            {
                _endTipGo.transform.localScale= Vector3.one;
                _tipGo.transform.localScale= Vector3.zero;
                _noteGo.transform.localScale= Vector3.zero;
                _nextBtnGo.transform.localScale= Vector3.one;
                _questionGo.transform.localScale= Vector3.zero;
                _answerType1.transform.localScale= Vector3.zero;
                _answerType2.transform.localScale= Vector3.zero;
            };
           // When cantouch is false, raycasts are turned off on every option so taps pass through
           // them.
           this.OnEvent<EnableAnswerEvent>().Subscribe(p =>
            {
                foreach (AnswerView view in _optionBtns)
                {
                    view.OnClick.raycastTarget = p.cantouch;
                }
                
            });
           this.OnEvent<RefreshOptionStateEvent>().Subscribe(p =>
            {
                // OptionIndex must be a valid index into _optionBtns.
                _optionBtns[p.OptionIndex].SetState(p.IsRight);
            });
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must be a boxed int; any other type makes this unboxing cast throw.
            _view._ExploreId = (int)this.args[0];
            _view.IsEnd = false;
            Publish(new RefreshQuestionViewEvent
            {
                ExploreId = _view._ExploreId
            });
        }

        public override void Close()
        {
            base.Close();
            // Running EndHandle first hides the tip, question and both answer groups; the lines
            // after it turn the note on and the end tip off, so the next opening starts from the
            // note with the next button showing.
            _view.EndHandle?.Invoke();
            _noteGo.transform.localScale= Vector3.one;
            _nextBtnGo.transform.localScale= Vector3.one;
            _endTipGo.transform.localScale= Vector3.zero;
            foreach (AnswerView view in _optionBtns)
            {
                view.OnClick.raycastTarget = true;
                view.Reset();
            }
        }

        private void Close_Click(GameObject obj)
        {
            GuiManager.Instance.Close(this);
            GetFigure();
        }

        private void Next_Click(GameObject obj)
        {
            if (_view.IsEnd)
            {
                GuiManager.Instance.Close(this);
                GetFigure();
                return;
            }
                
            _tipGo.transform.localScale= Vector3.one;
            _noteGo.transform.localScale= Vector3.zero;
            _questionGo.transform.localScale= Vector3.one;
            Publish(new RefreshProcess());
        }

        private void GetFigure()
        {
            // FigureGui opens only for a completed question; closing earlier just dismisses this
            // screen.
            if (!_view.PlaceQuestion.IsComplete) { return; }
            GuiManager.Instance.Open<FigureGui>(_view._ExploreId);
        }
    }
}
