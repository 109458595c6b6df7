/*
 * Controller for the achievements list view model: it creates models, routes each model's
 * GetAccomplishments signal to GetAccomplishmentsHandler, and keeps live models in a manager
 * injected under the name "Accomplishments". Initialize calls InitializeAccomplishments, which
 * sets the signal's Action and adds the model; DisposingViewModel removes it. The handler casts
 * the command's Sender and passes it to the virtual GetAccomplishments, which
 * AccomplishmentsController overrides.
 */
namespace TaldeTec
{
    using System;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;

    public partial class AccomplishmentsControllerBase : Controller 
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<AccomplishmentsViewModel> _AccomplishmentsViewModelManager;

        [Inject("Accomplishments")]
        public  uFrame.MVVM.ViewModels.IViewModelManager<AccomplishmentsViewModel> AccomplishmentsViewModelManager
        {
            get { return _AccomplishmentsViewModelManager; }
            set { _AccomplishmentsViewModelManager = value;}
        }

        public  System.Collections.Generic.IEnumerable<AccomplishmentsViewModel> AccomplishmentsViewModels
        {
            get { return AccomplishmentsViewModelManager.ViewModels; }
        }
        
        public override void Setup()
        {
            base.Setup();
            
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeAccomplishments((AccomplishmentsViewModel)viewModel);
        }

        public virtual AccomplishmentsViewModel CreateAccomplishments()
        {
            // Uses a new Guid string as identifier for each created model.
            return (AccomplishmentsViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new AccomplishmentsViewModel(EventAggregator);
        }

       
        
       
        /// <summary>
        /// Overrides should call this base, as AccomplishmentsController does; without it the
        /// signal gets no Action and the manager never holds the model.
        /// </summary>
        public virtual void InitializeAccomplishments(AccomplishmentsViewModel viewModel)
        {   
            
            viewModel.GetAccomplishments.Action = GetAccomplishmentsHandler;
            AccomplishmentsViewModelManager.Add(viewModel);
            
        }       

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
	        AccomplishmentsViewModelManager.Remove(viewModel);
        }
       
        public virtual void GetAccomplishments(AccomplishmentsViewModel viewModel)
        {   
        }        

	    public virtual void GetAccomplishmentsHandler(GetAccomplishmentsCommand command)
        {
		    // A Sender that is missing or not an AccomplishmentsViewModel arrives as null.
		    this.GetAccomplishments(command.Sender as AccomplishmentsViewModel);
	    }

     
      }
}
