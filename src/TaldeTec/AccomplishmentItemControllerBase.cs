/*
 * Controller for achievement item view models: it creates them, wires each model's
 * ClickAccomplishment signal to a handler, and tracks live models in an injected manager.
 * Initialize routes into InitializeAccomplishmentItem, which sets the signal's Action and adds the
 * model; DisposingViewModel removes it again. A command sent on the signal reaches
 * ClickAccomplishmentHandler, which casts its Sender and calls the overridable
 * ClickAccomplishment.
 */
namespace TaldeTec
{
    using System;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;

    public partial class AccomplishmentItemControllerBase : Controller 
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<AccomplishmentItemViewModel> _AccomplishmentItemViewModelManager;

        /// <summary>
        /// Filled by the container under the name "AccomplishmentItem";
        /// AccomplishmentItemViewModels and the add and remove calls dereference it, so it must be
        /// injected before any model is initialized.
        /// </summary>
        [Inject("AccomplishmentItem")]
        public  uFrame.MVVM.ViewModels.IViewModelManager<AccomplishmentItemViewModel> AccomplishmentItemViewModelManager
        {
            get { return _AccomplishmentItemViewModelManager; }
            set { _AccomplishmentItemViewModelManager = value;}
        }

        public  System.Collections.Generic.IEnumerable<AccomplishmentItemViewModel> AccomplishmentItemViewModels
        {
            get { return AccomplishmentItemViewModelManager.ViewModels; }
        }
        
        public override void Setup()
        {
            base.Setup();
            
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeAccomplishmentItem((AccomplishmentItemViewModel)viewModel);
        }

        public virtual AccomplishmentItemViewModel CreateAccomplishmentItem()
        {
            // Each call passes a fresh Guid string as identifier, so two created models do not
            // share one.
            return (AccomplishmentItemViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new AccomplishmentItemViewModel(EventAggregator);
        }

       
        
       
        public virtual void InitializeAccomplishmentItem(AccomplishmentItemViewModel viewModel)
        {   
            
            viewModel.ClickAccomplishment.Action = ClickAccomplishmentHandler;
            AccomplishmentItemViewModelManager.Add(viewModel);
            
        }       

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
	        AccomplishmentItemViewModelManager.Remove(viewModel);
        }
       
        public virtual void ClickAccomplishment(AccomplishmentItemViewModel viewModel)
        {   
        }        

	    public virtual void ClickAccomplishmentHandler(ClickAccomplishmentCommand command)
        {
		    // The as cast gives null when Sender is missing or of another type, and
		    // ClickAccomplishment then receives null.
		    this.ClickAccomplishment(command.Sender as AccomplishmentItemViewModel);
	    }

     
      }
}
