/*
 * A view component on a NewMessage view that reaches the view model through its owning view and
 * raises that model's HaveNewMessage signal, always stamping the view model as the command's
 * Sender.
 */
using DG.Tweening;
using DG.Tweening.Core;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;

namespace TaldeTec
{
    public class NewMessageHintBase : uFrame.MVVM.Views.ViewComponent
    {     
        public virtual NewMessageViewModel NewMessage
        {
            get
            {
                // Throws InvalidCastException if the owning view holds a different view model
                // type.
                return (NewMessageViewModel)this.View.ViewModelObject;
            }
        }
        
        public virtual void ExecuteHaveNewMessage()
        {
            this.NewMessage.HaveNewMessage.OnNext(new HaveNewMessageCommand(){Sender=this.NewMessage});
        }
        
        /// <param name="command">The data associated with HaveNewMessage</param>
        public virtual void ExecuteHaveNewMessage(HaveNewMessageCommand command)
        {
            command.Sender = this.NewMessage;
            this.NewMessage.HaveNewMessage.OnNext(command);
        }
    }
}
