namespace TaldeTec {
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.ECS;
    using uFrame.ECS.Services;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    
    public partial class AwardDetailViewModel : AwardDetailViewModelBase {
        /// <summary>
        /// AwardDetailViewModel XML documentation for Intellisense
        /// </summary>
    }
}
