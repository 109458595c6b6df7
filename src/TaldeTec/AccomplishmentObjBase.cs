/*
 * View component for the achievements list that takes its AccomplishmentsViewModel from the owning
 * view and sends GetAccomplishments commands into that model's signal. Each overload sets the
 * model as Sender, which GetAccomplishmentsHandler casts before calling GetAccomplishments.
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

    public partial class AccomplishmentObjBase : ViewComponent 
    {
        public virtual  AccomplishmentsViewModel Accomplishments
        {
            get { return (AccomplishmentsViewModel)View.ViewModelObject; }
        }

        public virtual  void ExecuteGetAccomplishments()
        { 
            Accomplishments.GetAccomplishments.OnNext(new GetAccomplishmentsCommand(){ Sender = Accomplishments});
        }
        
        public virtual  void ExecuteGetAccomplishments(GetAccomplishmentsCommand command)
        {
            command.Sender = Accomplishments;
            Accomplishments.GetAccomplishments.OnNext(command);
        }

    }
}
