/*
 * Award view component that shows a texture on its image. On a pointer click it logs the click and
 * passes it to the linked AwardView.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using FensaBex.Common;

namespace TaldeTec
{
    public class AwardState : AwardStateBase,IPointerClickHandler
    {

        public Image AwardImage;

        public AwardView AwardView;

        public void SetAwardImage(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(AwardImage, texture);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Debug.Log("点击奖励");
            AwardView.Click();
        }
    }
}
