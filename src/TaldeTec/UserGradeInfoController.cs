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
    using UniRx;
    
    public class UserGradeInfoController : UserGradeInfoControllerBase {
        [Inject]
        public GradeService GradeService;

        /// <summary>
        /// MineGui asks for the points each time it opens.
        /// </summary>
        public override void Setup() {
            base.Setup();
            this.OnEvent<RefreshUserGradeEvent>().Subscribe(async _ => {
                if (mUserGradeInfoViewModel != null) mUserGradeInfoViewModel.Grade = await GradeService.GetUserGrade();
            });
        }

        /// <summary>
        /// Called when the ViewModel is initialized.  This is the earliest that 
        /// DataBinding will work with your ViewModel.  This method is used for calling 
        /// methods or setting properties on your ViewModel to initialize data.
        /// 
        /// This method is different from the Setup method, because the ViewModel is 
        /// guaranteed to be DataBound when this method is called.  So changing properties
        /// here will reflect in the UI.
        /// </summary>
        private UserGradeInfoViewModel mUserGradeInfoViewModel;
        /// <summary>
        /// The field keeps only the latest instance; if there are several, the earlier ones are no
        /// longer referenced here.
        /// </summary>
        public override void InitializeUserGradeInfo(UserGradeInfoViewModel viewModel) {
            base.InitializeUserGradeInfo(viewModel);
            mUserGradeInfoViewModel = viewModel;
        }
    }
}
