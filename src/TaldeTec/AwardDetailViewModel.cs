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
        // ---------------
        // Command Handlers
        /// <summary>
        /// Command Handler For Refresh Award
        /// </summary>
        public override void RefreshAward() {
            // The base call has to be kept, since the generated base is what dispatches the
            // command.
            base.RefreshAward();
        }
        /// <summary>
        /// Command Handler For Delete Award Hint
        /// </summary>
        public override void DeleteAwardHint() {
            // Calls the base to keep the inherited handling of the Delete Award Hint command.
            base.DeleteAwardHint();
        }
        /// <summary>
        /// Command Handler For Get Award Hint
        /// </summary>
        public override void GetAwardHint() {
            // Calls the base to keep the inherited handling of the Get Award Hint command.
            base.GetAwardHint();
        }
        /// <summary>
        /// Command Handler For Add Award Hint
        /// </summary>
        public override void AddAwardHint() {
            // Calls the base to keep the inherited handling of the Add Award Hint command.
            base.AddAwardHint();
        }
    }
}
