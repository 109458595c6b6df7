namespace TaldeTec
{
    using uFrame.MVVM;
	using uFrame.IOC;
	using uFrame.MVVM.ViewModels;
	using uFrame.Kernel;
	using UnityEngine;
    
	public partial class AccomplishmentsController : AccomplishmentsControllerBase
	{
	    [Inject]
        public Assets.Code.Accomplishment.Services.AccomplishmentService AccomplishmentService;
	    public override void Setup()
        {
            base.Setup();

            
            
        }

	    private AccomplishmentsViewModel _accomplishmentsViewModel;
        // Called on each ViewModel creation
	    public override void InitializeAccomplishments(AccomplishmentsViewModel viewModel)
	    {
	        // The base call binds GetAccomplishments to its handler and registers the view model.
	        base.InitializeAccomplishments(viewModel);
	        // This keeps only the latest list view model; a second one replaces the first.
	        _accomplishmentsViewModel = viewModel;
	    }
        
        public override async void GetAccomplishments(AccomplishmentsViewModel viewModel)
        {
            
            base.GetAccomplishments(viewModel);
        }

	}
}
