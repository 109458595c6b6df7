/*
 * Drives one answer option of a quiz. Clicking the parent Image publishes a CheckRightEvent
 * carrying this option's letter and index, and the view is then told whether it was right.
 * Visibility is switched by scaling transforms to zero or one, not by deactivating objects.
 * ContentChanged hides the whole option when its text is empty and clears both markers, SetState
 * shows one marker, and Reset shows both.
 */
using FensaBex.Common;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class AnswerView : AnswerViewBase
    {
        [SerializeField] private GameObject[] _stateGo;//0-右,1-错

        public Image OnClick { get; private set; }
        [SerializeField] private Color _normalColor;//文字
        [SerializeField] private Color _answerColor;//文字
        [SerializeField] private OptionType _optionType; //类型：A,B,C,D;

        [SerializeField] private int _optionIndex; //选项编号：0,1;

        public int OptionIndex
        {
            get { return _optionIndex; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // The parent must carry an Image, because the click listener is attached to that
            // Image's GameObject.
            OnClick = transform.parent.GetComponent<Image>();
            EventTriggerListener.Get(OnClick.gameObject).OnClick += Answer_Click;
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void ContentChanged(string arg1)
        {
            base.ContentChanged(arg1);
            _ContentInput.color = _normalColor;
            // A null or empty text gives scale 0 and hides the option's parent; any other text
            // gives scale 1.
            transform.parent.localScale = (string.IsNullOrEmpty(arg1) ? 0 : 1) * Vector3.one;
            _stateGo[0].transform.localScale = Vector3.zero;
            _stateGo[1].transform.localScale = Vector3.zero;
        }

        public void SetState(int isRight)
        {
            _stateGo[0].transform.localScale = isRight * Vector3.one;

            _ContentInput.color = _answerColor;
            // (isRight + 1) % 2 inverts 0 and 1. isRight 1 gives 0 and hides the wrong marker,
            // while isRight 0 gives 1 and shows it.
            _stateGo[1].transform.localScale = (isRight + 1) % 2 * Vector3.one;
        }

        public void Reset()
        {
            _stateGo[0].transform.localScale = 1 * Vector3.one;
            _stateGo[1].transform.localScale = 1 * Vector3.one;
            _ContentInput.color = _normalColor;
        }

        private void Answer_Click(GameObject obj)
        {
            // OptionId is the enum's numeric value, so A sends 0 and D sends 3.
            this.Publish(new CheckRightEvent()
            {
                OptionId = (int) _optionType,
                OptionIndex = OptionIndex
            });
        }

        private enum OptionType
        {
            A = 0,
            B = 1,
            C = 2,
            D = 3
        }
    }
}
