/*
 * Puts a given texture onto the serialized Image component through UnityUtils.ChangeImageSprite,
 * within a comment item view.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class CommentUserIcon : CommentUserIconBase
    {
        [SerializeField]
        Image mIcon;
        public void SetIamge(Texture2D tex) {
            UnityUtils.ChangeImageSprite(mIcon, tex);
        }
    }
}
