namespace TaldeTec {
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM.Bindings;
    using uFrame.Attributes;
    using uFrame.MVVM.ViewModels;

    public class IsAdministratorController : IsAdministratorControllerBase {
        /// <summary>
        /// Filled by injection, so it is null until the container has processed this controller.
        /// </summary>
        [Inject]
        public UserService UserService;
        /// <summary>
        /// Called when the ViewModel is initialized.  This is the earliest that 
        /// DataBinding will work with your ViewModel.  This method is used for calling 
        /// methods or setting properties on your ViewModel to initialize data.
        /// 
        /// This method is different from the Setup method, because the ViewModel is 
        /// guaranteed to be DataBound when this method is called.  So changing properties
        /// here will reflect in the UI.
        /// </summary>
        public override void InitializeIsAdministrator(IsAdministratorViewModel viewModel) {
            // The base call is required because it wires GetAdministrator and registers the view
            // model with the manager.
            base.InitializeIsAdministrator(viewModel);
        }

    }
}
