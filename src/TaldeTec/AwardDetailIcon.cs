/*
 * View component that replaces the sprite on its AwardIcon image with a given texture, through
 * UnityUtils.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

namespace TaldeTec
{
    public class AwardDetailIcon : AwardDetailIconBase
    {
        public Image AwardIcon;

        public void SetAwardIcon(Texture2D texture2D)
        {
              UnityUtils.ChangeImageSprite(AwardIcon,texture2D);
        }
    }
}
