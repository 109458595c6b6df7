using FensaBex.Common;
using uFrame.MVVM.Bindings;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// One note: its writer's icon and the like button, lit when the user likes it.
    /// </summary>
    public class ScenicNoteItemView : ScenicNoteItemViewBase
    {
        [SerializeField]
        private Image _icon;

        [SerializeField]
        private GameObject _likeBtn, _likedMark;

        public override void Bind()
        {
            base.Bind();
            this.BindGameObjectToCommand(_likeBtn, ScenicNoteItem.Like);
        }

        public override void IsLoveChanged(bool arg1)
        {
            _likedMark.SetActive(arg1);
        }

        public override void IconChanged(Texture2D arg1)
        {
            if (arg1 != null)
            {
                _icon.ChangeImageSprite(arg1);
            }
        }
    }
}
