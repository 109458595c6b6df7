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
    
    public class AwardParameterController : AwardParameterControllerBase {
        /// <summary>
        /// Called when the ViewModel is initialized.  This is the earliest that 
        /// DataBinding will work with your ViewModel.  This method is used for calling 
        /// methods or setting properties on your ViewModel to initialize data.
        /// 
        /// This method is different from the Setup method, because the ViewModel is 
        /// guaranteed to be DataBound when this method is called.  So changing properties
        /// here will reflect in the UI.
        /// </summary>
        private AwardParameterViewModel mAwardParameterViewModel;
        
        public override void InitializeAwardParameter(AwardParameterViewModel viewModel) {
            base.InitializeAwardParameter(viewModel);
            // Only the most recently initialized view model is kept here, so SetData always writes
            // to that last instance.
            this.mAwardParameterViewModel = viewModel;
        }

        /// <summary>
        /// Copies the title and content into the stored view model; it throws if called before any
        /// view model has been initialized or with a null DTO.
        /// </summary>
        public void SetData(AwardParameterDto awardParameterDto)
        {
            mAwardParameterViewModel.Title = awardParameterDto.Title;
            mAwardParameterViewModel.Content = awardParameterDto.Content;
        }
    }
}
