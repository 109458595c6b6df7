/*
 * Fills one comment row's UI from a CommentItemViewModel: SetData copies the user name, content
 * and time strings into their Text fields and passes the icon to ChangeImageSprite on the avatar
 * Image.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class DrawCommentItem : DrawCommentItemBase
    {
#pragma warning disable 0649
        [SerializeField]
        private Text _content;

        [SerializeField]
        private Text _userName;

        [SerializeField]
        private Text _dataTime;

        [SerializeField]
        private Image _userIcon;

#pragma warning restore 0649

        /// <summary>
        /// SetData dereferences all four serialized references without checks, so each must be
        /// assigned in the Inspector.
        /// </summary>
        public void SetData(CommentItemViewModel viewModel)
        {
            this._userName.text = viewModel.UserName;
            this._content.text = viewModel.Content;
            this._dataTime.text = viewModel.DataTime;
            this._userIcon.ChangeImageSprite(viewModel.UserIcon);
        }
    }
}
