namespace TaldeTec {
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.ECS;
    using uFrame.ECS.Services;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    
    public partial class IsAdministratorViewModel : IsAdministratorViewModelBase {
        /// <summary>
        /// IsAdministratorViewModel XML documentation for Intellisense
        /// </summary>
        // ---------------
        // Command Handlers
        /// <summary>
        /// Command Handler For Get Administrator
        /// </summary>
        public override void GetAdministrator() {
            // Keeps the base call so the command still reaches GetAdministratorHandler on the
            // controller.
            base.GetAdministrator();
        }
    }
}
