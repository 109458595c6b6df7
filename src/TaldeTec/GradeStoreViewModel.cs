namespace TaldeTec {
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.ECS;
    using uFrame.ECS.Services;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    
    public partial class GradeStoreViewModel : GradeStoreViewModelBase {
        /// <summary>
        /// GradeStoreViewModel XML documentation for Intellisense
        /// </summary>
        // ---------------
        // Command Handlers
        /// <summary>
        /// Command Handler For Get Awards
        /// </summary>
        public override void GetAwards() {
            // Keeps the base call so the command still reaches GetAwardsHandler on the controller.
            base.GetAwards();
        }
    }
}
