/*
 * Adds behaviour to the question view. It shows dialog text in a DialogFrame, switches between two
 * answer-layout objects, hides the next button while a question is being answered, and marks the
 * view as ended once a non-empty end tip arrives.
 */
using System;
using FensaBex.Common;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    public class PlaceQuestionView : PlaceQuestionViewBase
    {
        [SerializeField] private DialogFrame _dialog;

        [SerializeField] private GameObject[] _answerType;//0-1,1-2
        
        [SerializeField] private GameObject _nextBtnGo;
        public bool IsEnd { get; set; }

        public Action EndHandle;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void DialogShowChanged(string arg1)
        {
            base.DialogShowChanged(arg1);
            _dialog.SetContent(arg1);
        }

        public override void AnswserTypeChanged(int arg1)
        {
            base.AnswserTypeChanged(arg1);
            // A negative type is ignored and leaves both layouts at their current scale.
            if (arg1 < 0)
            {
                return;
            }

            // Type 0 shows the first layout and scales the second to zero, and type 1 does the
            // reverse.
            _answerType[0].transform.localScale = (arg1 + 1) % 2 * Vector3.one;
            _answerType[1].transform.localScale = arg1 * Vector3.one;
        }

        public override void IsAnsweringChanged(int arg1)
        {
            base.IsAnsweringChanged(arg1);

            // IsAnswering 1 gives scale 0, which hides the next button; 0 shows it.
            _nextBtnGo.transform.localScale = (1 - arg1) * Vector3.one;
        }

        public override void EndTipChanged(string arg1)
        {
            base.EndTipChanged(arg1);
            if (!string.IsNullOrEmpty(arg1))
            {
                // IsEnd is set before EndHandle runs so the handler sees it. A null or empty tip
                // changes neither.
                IsEnd = true;
                EndHandle?.Invoke();
            }
        }
    }
}
