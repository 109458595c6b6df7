namespace TaldeTec {
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.ECS;
    using uFrame.ECS.Services;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    
    public partial class GradeRecordsViewModel : GradeRecordsViewModelBase {
        /// <summary>
        /// GradeRecordsViewModel XML documentation for Intellisense
        /// </summary>
    }
}
