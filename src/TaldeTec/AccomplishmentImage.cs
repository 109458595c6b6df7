/*
 * Clickable icon on an achievement item: it swaps the icon's material according to a state number
 * and passes pointer clicks on to its item view. Unity's event system reaches OnPointerClick
 * through IPointerClickHandler.
 */
namespace TaldeTec
{
    using Assets.Code.Accomplishment;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Bindings;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;
    

    public  partial class AccomplishmentImage : AccomplishmentImageBase, IPointerClickHandler
    {
        public Material DefaultGray;
        public Image IconImage;
        public AccomplishmentItemView AccomplishmentItemView;

        public void SetAwardImage(Texture2D image)
        {
        }

        /// <summary>
        /// State 1 puts DefaultGray on IconImage; any other value sets the material to null, so the
        /// Image falls back to its default material.
        /// </summary>
        public void SetState(int state)
        {
            if (state==1)
            {
                IconImage.material = DefaultGray;
            }
            else
            {
                IconImage.material=null;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Debug.Log("点击成就");
            AccomplishmentItemView.Click();        
        }
    }
}
