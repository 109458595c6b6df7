using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Code.MessageCenter.Services;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
	public class NewMessageControllerBase : uFrame.MVVM.Controller
	{
		
		/// <summary>
		/// Injected under the key "NewMessage"; NewMessageViewModels throws until it is set.
		/// </summary>
		private IViewModelManager<NewMessageViewModel> _NewMessageViewModelManager;

		/// <summary>
		/// ViewModel Collection Manager for NewMessageViewModel
		/// </summary>
		[Inject("NewMessage")]
		public IViewModelManager<NewMessageViewModel> NewMessageViewModelManager {
			get
			{
				return _NewMessageViewModelManager;
			}
			set
			{
				_NewMessageViewModelManager = value;
			}
		} 
		/// <summary>
		/// A collection of NewMessageViewModel from the NewMessageViewModelManager
		/// </summary>
		/// <value>The NewMessageViewModels.</value>
		public IEnumerable<NewMessageViewModel> NewMessageViewModels
		{
			get
			{
				 return NewMessageViewModelManager.ViewModels;
			}
		}
		
		public override void Setup()
		{
			 base.Setup();
		}

		
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The cast throws if the controller is given a view model of another type.
			InitializeNewMessage((NewMessageViewModel)viewModel);
		}
		
		public virtual NewMessageViewModel CreateNewMessage()
		{
			 // A new GUID makes each created view model's identifier unique.
			 return (NewMessageViewModel)Create(Guid.NewGuid().ToString());
		}
		
		public override ViewModel CreateEmpty()
		{
		    return new NewMessageViewModel(EventAggregator);
		}
		
		/// <summary>
		/// Any extra initialization on the NewMessageViewModel should happen here.
		/// </summary>
		/// <param name="viewModel">The viewmodel to be initialized.</param>
		public virtual void InitializeNewMessage(NewMessageViewModel viewModel)
		{	
			
			// The command's action must be wired before the view model is added, so any command it
			// executes reaches this controller.
			viewModel.HaveNewMessage.Action = HaveNewMessageHandler;
			NewMessageViewModelManager.Add(viewModel);
		}
		
		/// <summary>
		/// Any ViewModel being disposed will automatically be removed from its collection.
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
		    base.DisposingViewModel(viewModel);
		    // Removal keeps the manager from holding on to disposed view models.
		    NewMessageViewModelManager.Remove(viewModel);
		}

	    /// <summary>
		/// Implement this method to specify logic for the HaveNewMessage Command Execution.
		/// </summary>
		public virtual void HaveNewMessage (NewMessageViewModel viewModel) 
		{

		}
		/// <summary>
		/// This is an internal method for handling HaveNewMessage Commands have been executed(Via the HaveNewMessage Command).  If
		/// you want to override parts of the handling and execution of this command this is not the place to do it.  Instead use 
		/// the HaveNewMessage method.
		/// </summary>
		public virtual void HaveNewMessageHandler(HaveNewMessageCommand command) 
		{
		     // The sender is cast with as, so a non-NewMessage sender arrives here as null.
		     HaveNewMessage(command.Sender as NewMessageViewModel);
		}
	}
}
