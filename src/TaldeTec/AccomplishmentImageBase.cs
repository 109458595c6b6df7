/*
 * View component that takes its achievement item view model from the owning view and pushes
 * ClickAccomplishment commands into that model's signal. Both overloads set the current view model
 * as Sender, the field the controller's click handler casts.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Bindings;

    public partial class AccomplishmentImageBase : ViewComponent 
    {
        public virtual  AccomplishmentItemViewModel AccomplishmentItem
        {
            get { return (AccomplishmentItemViewModel)View.ViewModelObject; }
        }

        public virtual  void ExecuteClickAccomplishment()
        { 
            AccomplishmentItem.ClickAccomplishment.OnNext(new ClickAccomplishmentCommand(){ Sender = AccomplishmentItem});
        }
        
        /// <summary>
        /// Any Sender the caller already set is overwritten.
        /// </summary>
        public virtual  void ExecuteClickAccomplishment(ClickAccomplishmentCommand command)
        {
            command.Sender = AccomplishmentItem;
            AccomplishmentItem.ClickAccomplishment.OnNext(command);
        }

    }
}
