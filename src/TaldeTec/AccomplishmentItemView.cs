/*
 * Item view for one accomplishment: passes badge-picture and state changes to AccomplishmentImage
 * and, on Click, publishes a ClickAccomplishment event carrying the item's Name, Condition, State
 * and GetTime.
 */
namespace TaldeTec
{
    using System;
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Events;
    using uFrame.MVVM.Navigation;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;
    using uFrame.Logging;
    using uFrame.Serialization;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UnityEngine.UI;

	public class AccomplishmentItemView : AccomplishmentItemViewBase
    {
		public override void BadgePictureChanged( UnityEngine.Texture2D arg1)
		{
			AccomplishmentImage.SetAwardImage(arg1);
		}
		/// <summary>
		/// The integer state is passed on unchanged; its meaning is decided by
		/// AccomplishmentImage.SetState.
		/// </summary>
		public override void StateChanged( System.Int32 arg1)
		{
			AccomplishmentImage.SetState(arg1);
		}

        protected override void InitializeViewModel(ViewModel model)
        {
        	base.InitializeViewModel(model);
        }
        public override void Bind()
        {
        	base.Bind();
        }
        
        public void Click()
        {
            Debug.Log(AccomplishmentItem.Name);
            // The click is handled by whatever subscribes to ClickAccomplishment, not by this
            // view.
            this.Publish(new ClickAccomplishment
            {
	            Name = AccomplishmentItem.Name,
                Condition = AccomplishmentItem.Condition,
                State = AccomplishmentItem.State,
                GetTime = AccomplishmentItem.GetTime
            });
        }
    }
}
