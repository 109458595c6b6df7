/*
 * Shows a public place's details. On each id change it loads the place, fills an introduction that
 * collapses to three lines when longer, and passes the comma-separated detail image names to a
 * carousel. Clicking the label toggles between full and collapsed text and moves the label and
 * text block by the difference in height. The collapsed layout always returns to the y positions
 * captured at initialization.
 */
using System.Collections.Generic;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class PublicPlaceDetailInfoView : PublicPlaceDetailInfoViewBase
    {
        private Text _ppIntroText;
        private RectTransform _ppTextGo;
        private Text _ppAllIntroGo;
        private FensaBex.Common.Carousel _detailIconImage;
        private float _firstHeight ;
        /// <summary>
        /// Collapsed intro preferred height plus 30, set by UpdateIntro and by collapsing, and read
        /// when expanding.
        /// </summary>
        private float _deltaHeight ;
        private float _firstAllIntroHeight ;
        private string _introduction ;
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            _ppIntroText = PPIntro.GetComponent<Text>();
            _ppTextGo = PPTextItem.GetComponent<RectTransform>();
            _ppAllIntroGo = PPAllIntro.GetComponent<Text>();
            _detailIconImage = DetailIcon.GetComponent<Carousel>();
            EventTriggerListener.Get(_ppAllIntroGo.gameObject).OnClick += OnClick;
            // Starting y positions of the text block and the label, restored whenever the layout
            // returns to collapsed.
            _firstHeight = _ppTextGo.transform.localPosition.y;
            _firstAllIntroHeight = _ppAllIntroGo.transform.localPosition.y;
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void PublicPlaceIdChanged(int arg1)
        {
            base.PublicPlaceIdChanged(arg1);
            ExecuteIdChange();
            SetView(arg1);
        }

        public async void SetView(int PublicPlaceId)
        {
            var temp = await PublicPlaceService.Instance.GetPublicPlacesById(PublicPlaceId);
            if (temp == null) return;
            _introduction = temp.Introduction;
            UpdateIntro(temp.Introduction);
            // Splits the names at commas, so "a.png,b.png" yields two carousel cells; each cell is
            // 750 × 420 scaled by ScreenLocalScale.
            List<string> detailImage = new List<string>(temp.DetailsImageName.Split(','));
            _detailIconImage.CellSizeWidth = 750* ScreenUtils.ScreenLocalScale;
            _detailIconImage.CellSizeHeight = 420* ScreenUtils.ScreenLocalScale;
            _detailIconImage.InitImage(detailImage);
            _detailIconImage.Init(detailImage.Count);
            // Moves the label and text back to their captured positions, matching the collapsed
            // state that UpdateIntro has just set.
            _ppAllIntroGo.transform.localPosition = new Vector3(_ppAllIntroGo.transform.localPosition.x, _firstAllIntroHeight, _ppAllIntroGo.transform.localPosition.z);
            _ppTextGo.transform.localPosition = new Vector3(_ppTextGo.transform.localPosition.x, _firstHeight, _ppTextGo.transform.localPosition.z);

        }

        public override void ExecuteBackBtn()
        {
            base.ExecuteBackBtn();
        }

        public void OnClick(GameObject obj)
        {
            // Restores the full introduction first, so preferredHeight in the expand branch
            // measures the whole text and the collapse branch cuts from it.
            _ppIntroText.text = _introduction;
            if (_ppAllIntroGo.text == "阅读全文")
            {
                _ppAllIntroGo.text = "收起全文";
                // Moves down by the full height minus the collapsed height: full 300 and collapsed
                // 90 give _deltaHeight 120 and y = start - 300 + 120 - 30 = start - 210.
                _ppAllIntroGo.transform.localPosition = new Vector3(_ppAllIntroGo.transform.localPosition.x, _firstAllIntroHeight-_ppIntroText.preferredHeight+_deltaHeight-30, _ppAllIntroGo.transform.localPosition.z);
                _ppTextGo.transform.localPosition = new Vector3(_ppTextGo.transform.localPosition.x, _firstHeight- _ppIntroText.preferredHeight + _deltaHeight-30, _ppTextGo.transform.localPosition.z);
            }
            else
            {
                _ppAllIntroGo.text = "阅读全文";
                var temp = _ppIntroText.GetLineText(_ppIntroText.text, 3);
                // Keeps the first three lines, drops their last 8 characters and appends four
                // dots.
                _ppIntroText.text = temp.Substring(0, temp.Length - 8) + "....";
                _deltaHeight  = _ppIntroText.preferredHeight+30;
                _ppAllIntroGo.transform.localPosition = new Vector3(_ppAllIntroGo.transform.localPosition.x, _firstAllIntroHeight, _ppAllIntroGo.transform.localPosition.z);
                _ppTextGo.transform.localPosition = new Vector3(_ppTextGo.transform.localPosition.x, _firstHeight, _ppTextGo.transform.localPosition.z);
            }
        }

        private void UpdateIntro(string text)
        {
            _ppAllIntroGo.text = "阅读全文";
            // With more than three lines, the label is shown, the text is collapsed and the text
            // block is sized to the collapsed height plus 30; otherwise the label is hidden and
            // the full text is shown.
            if (_ppIntroText.GetLineCount(text) > 3)
            {
                _ppAllIntroGo.gameObject.SetActive(true);
                var temp = _ppIntroText.GetLineText(text, 3);
                _ppIntroText.text = temp.Substring(0,temp.Length-8)+"....";
                _deltaHeight = _ppIntroText.preferredHeight+30;
                _ppTextGo.sizeDelta = new Vector2(_ppTextGo.sizeDelta.x, _ppIntroText.preferredHeight+30);
            }
            else
            {
                _ppAllIntroGo.gameObject.SetActive(false);
                _ppIntroText.text = text;
                _deltaHeight = _ppIntroText.preferredHeight+30;
            }
        }
    }
}
