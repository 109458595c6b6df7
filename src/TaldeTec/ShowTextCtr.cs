/*
 * Shows intro text cut to a set number of lines, with a button that animates between the cut and
 * full text. SetIntro stores the string and CutText trims it. The button calls ShowAllText, which
 * uses DOTween to resize the text rect and its parent content rect and to slide the registered
 * carry objects down or back. Start records the content size that expansion adds to. Disabling the
 * object snaps back to the cut state with no animation.
 */
using FensaBex.Common;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ShowTextCtr : ShowTextCtrBase
    {
        #region Field
#pragma warning disable 649
        /// <summary>
        /// Maximum number of lines shown before the text is cut and the read-all button appears.
        /// </summary>
        public int Column = 3;
        [SerializeField]
        private Text _readAllBtn;
#pragma warning restore 0649

        private Text _introText;
        private string _intro;
        /// <summary>
        /// Height added to the content on expand, kept so that collapse can subtract the same
        /// amount.
        /// </summary>
        private float _conentAdd;
        /// <summary>
        /// Set while a tween runs; ShowAllText ignores clicks until the text tween's onComplete
        /// clears it.
        /// </summary>
        private bool _isInReadAllAni = false;
        private bool _isShowAllText = false;
        private Vector2 _orignTextSize;
        private RectTransform _content;
        private Vector2 _contentOrignSize;

        /// <summary>
        /// Added to the Canvas size in Start to give the content rect its base size.
        /// </summary>
        public Vector2 ContentOffset;

        /// <summary>
        /// Tween duration in seconds; each expand sets it, and the following collapse reuses that
        /// value.
        /// </summary>
        private float _viewAniSpeed = 0.1f;
        private readonly float _scrollOffset = 40f;
        
        //Text
        private readonly string _readAllStr = "阅读全文";
        private readonly string _hideStr = "收起全文";
        private readonly List<RectTransform> _carrys = new List<RectTransform>();//记录当前文本内容下的携带物体
        private readonly List<Vector3> _carrysOrignPos = new List<Vector3>();//记录携带物体的初始位置
        #endregion

        #region Method
        public override void Awake()
        {
            base.Awake();

            _introText = GetComponent<Text>();
            // Captured in Awake, before any text is set; collapse and ResetText return the text
            // rect to this size.
            _orignTextSize = GetComponent<RectTransform>().sizeDelta;
            // The parent RectTransform acts as the scrolling content that grows with the text.
            _content = transform.parent.GetComponent<RectTransform>();

            EventTriggerListener.Get(_readAllBtn.gameObject).OnClick += ReadAll_OnClick;
        }
        void Start()
        {
            // Requires a GameObject named Canvas with a RectTransform.
            _content.sizeDelta = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta + ContentOffset;
            _contentOrignSize = _content.sizeDelta;
        }

        private void OnDisable()
        {
            ResetText();
        }
        #endregion

        #region Event
        /// <summary>
        /// 查看完整内容
        /// </summary>
        /// <param name="obj"></param>
        void ReadAll_OnClick(GameObject obj)
        {
            ShowAllText();
        }
        #endregion

        /// <summary>
        /// 设置介绍内容
        /// </summary>
        /// <param name="content"></param>
        public void SetIntro(string content)
        {
            _intro = content;
            CutText();
        }

        /// <summary>
        /// 填加携带物体
        /// </summary>
        /// <param name="obj"></param>
        public void AddCarry(RectTransform obj)
        {
            _carrys.Add(obj);
            // Expand moves each carry relative to this stored position, and collapse returns it
            // there.
            _carrysOrignPos.Add(obj.rectTransform().anchoredPosition);
        }

        /// <summary>
        /// 显示全部文本
        /// </summary>
        void ShowAllText()
        {
            // Also ignored when no intro has been set.
            if (_isInReadAllAni || string.IsNullOrEmpty(_intro))
                return;
            _isInReadAllAni = true;
            if (!_isShowAllText)
            {
                _isShowAllText = true;
                _introText.text = _intro;
                var _introSize = _introText.preferredHeight;
                var _pInt = _introText.rectTransform.sizeDelta;
                _pInt.y = _introSize + _scrollOffset;

                // Text taller than 300 units animates over 0.3 s; shorter text takes 0.2 s.
                _viewAniSpeed = _introSize > 300 ? 0.3f : 0.2f;

                var height = _contentOrignSize;
                // Example: a preferred height of 400 and an original height of 100 give 300, so
                // the content grows by 300, the text rect becomes 440 tall, and each carry's y
                // drops by 340.
                _conentAdd = _introSize - _orignTextSize.y;
                height.y += _conentAdd;

                _content.DOSizeDelta(height, _viewAniSpeed);

                // Only this tween's completion clears the busy flag and switches the label to the
                // collapse text.
                _introText.rectTransform.DOSizeDelta(_pInt, _viewAniSpeed).onComplete = () =>
                {
                    this._isInReadAllAni = false;
                    _isShowAllText = true;
                    _readAllBtn.text = _hideStr;
                };

                //Carry
                for (int i = 0; i < _carrys.Count; i++)
                {
                    //这里让物品往下拉_scrollOffset
                    _carrys[i].DOAnchorPosY(_carrysOrignPos[i].y - (_introSize - _orignTextSize.y) - _scrollOffset, _viewAniSpeed);
                }
            }
            else
            {
                _isShowAllText = false;

                var pos = _content.sizeDelta;
                // Subtracts the stored growth from the current size rather than resetting to
                // _contentOrignSize.
                pos.y -= _conentAdd;

                _content.DOSizeDelta(pos, _viewAniSpeed);

                // Scrolls the content back to the top as it shrinks.
                _content.DOLocalMoveY(0, _viewAniSpeed);

                _introText.rectTransform.DOSizeDelta(_orignTextSize, _viewAniSpeed).onComplete = () =>
                {
                    this._isInReadAllAni = false;
                    _isShowAllText = false;
                    // The full text stays visible until the shrink finishes, and only then is it
                    // cut again.
                    this.CutText();
                    _readAllBtn.text = _readAllStr;
                };

                //Carry
                for (int i = 0; i < _carrys.Count; i++)
                {
                    _carrys[i].DOAnchorPosY(_carrysOrignPos[i].y, _viewAniSpeed);
                }
            }
        }

        /// <summary>
        /// 裁剪文本
        /// </summary>
        void CutText()
        {
            // Compares the line count reported for the full intro against Column.
            if (_introText.GetLineCount(_intro) > Column)
            {
                _readAllBtn.gameObject.SetActive(true);

                string line = _introText.GetLineText(_intro, Column);

                // Drops the last 8 characters to make room for the dots, unless the line is
                // shorter than 8: a 20-character line keeps 12, and a 5-character line keeps all
                // 5.
                int count = line.Length < 8 ? line.Length : line.Length - 8;//取长度-8或获取字符长度

                _introText.text = string.Format("{0}......", line.Substring(0, count));

            }
            else
            {
                _readAllBtn.gameObject.SetActive(false);
            }

            // In both branches, sets the text rect's height to whatever the current text needs.
            var _introSize = _introText.preferredHeight;
            var _pInt = _introText.rectTransform.sizeDelta;
            _pInt.y = _introSize;
            _introText.rectTransform.sizeDelta = _pInt;
        }

        /// <summary>
        /// 重置文本
        /// </summary>
        void ResetText()
        {
            // Restores every size, flag, label and carry position at once, so a re-enabled object
            // starts collapsed.
            _content.anchoredPosition = Vector2.zero;
            _content.sizeDelta = _contentOrignSize;
            _introText.rectTransform.sizeDelta = _orignTextSize;
            _isInReadAllAni = false;
            _isShowAllText = false;
            _readAllBtn.text = _readAllStr;
            CutText();

            //carry
            for (int i = 0; i < _carrys.Count; i++)
            {
                var pos = _carrys[i].anchoredPosition;
                pos.y = _carrysOrignPos[i].y;
                _carrys[i].anchoredPosition = pos;
            }
        }
    }
}
