/*
 * Defines the HaveNewMessage command on the new-message view model and the empty
 * HaveNewMessageCommand type it carries. The command object is built on first read and then kept
 * in a field, so every later reader gets that same instance.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
	public partial class NewMessageViewModelBase : ViewModel
	{
        public NewMessageViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
		{
		}

		TypedViewModelCommand<HaveNewMessageCommand> _HaveNewMessageCommand;

        public TypedViewModelCommand<HaveNewMessageCommand> HaveNewMessage
		{
		     get
			 {
			     if(_HaveNewMessageCommand==null)
			     {
			        _HaveNewMessageCommand = Command<HaveNewMessageCommand>("HaveNewMessage");
			    }
			    return _HaveNewMessageCommand;
			 }
		}

		/// <summary>
		/// Implement	Handle HaveNewMessageCommand here.
		/// </summary> 
		public virtual void HaveNewMessageCommandHandler(HaveNewMessageCommand command)
		{
		}
	}

	public class HaveNewMessageCommand : ViewModelCommand
	{
	}
}
