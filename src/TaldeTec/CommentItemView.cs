/*
 * Sizes a comment row to fit its text by estimating a row count from the character count, and
 * mirrors the view model's user icon and enable flag onto the UI.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using UniRx;


namespace TaldeTec
{
    public partial class CommentItemView : CommentItemViewBase
    {
        [SerializeField]
        private Text _contentText;

        [SerializeField]
        private Image _bg;

        /// <summary>
        /// Height given to each text row. It is also the step added to the background and row
        /// heights.
        /// </summary>
        private readonly float _frontSize = 32.3f;
        /// <summary>
        /// Characters counted per text row. It is a float, so the division below is not integer
        /// division.
        /// </summary>
        private readonly float _coloumn = 32;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void UserIconChanged(Texture2D arg1)
        {
            base.UserIconChanged(arg1);
            this.CommentUserIcon.SetIamge(arg1);
        }

        public override void EnableChanged(bool arg1)
        {
            base.EnableChanged(arg1);
            gameObject.SetActive(arg1);
        }

        public override void ContentChanged(string arg1)
        {
            base.ContentChanged(arg1);
            // Null or empty content returns early and leaves the previous sizes in place.
            if(string.IsNullOrEmpty(arg1))return;
            // For example, 70 characters give 70/32 = 2.1875, which rounds up to 3 rows, so the
            // text height becomes 3 × 32.3 = 96.9.
            var row = Mathf.CeilToInt(arg1.Length/_coloumn);
            var tg = _contentText.rectTransform;
            var newSize = tg.sizeDelta;
            newSize.y = row * _frontSize;
            tg.sizeDelta = newSize;
            
            var tgImg = _bg.rectTransform;
            var newSizeImg =tgImg.sizeDelta;
            // The first row fits in the 150 base, and each extra row adds 32.3. For 3 rows that is
            // 2 × 32.3 + 150 = 214.6.
            newSizeImg.y = (row-1)*_frontSize+150;
            tgImg.sizeDelta = newSizeImg;

            var selfRt = GetComponent<RectTransform>();
            var tgSize = selfRt.sizeDelta;
            // The row itself is half a unit taller than its background, 215.1 for 3 rows.
            tgSize.y = (row-1)*_frontSize+150.5f;
            selfRt.sizeDelta = tgSize;
        }

    }

}
