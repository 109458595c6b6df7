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
    using Assets.Code.Grade.Services;

    public class GradeRecordsController : GradeRecordsControllerBase {
        /// <summary>
        /// Called when the ViewModel is initialized.  This is the earliest that 
        /// DataBinding will work with your ViewModel.  This method is used for calling 
        /// methods or setting properties on your ViewModel to initialize data.
        /// 
        /// This method is different from the Setup method, because the ViewModel is 
        /// guaranteed to be DataBound when this method is called.  So changing properties
        /// here will reflect in the UI.
        /// </summary>
        [Inject]
        public GradeRecordServices GradeRecordServices;
        /// <summary>
        /// Injected for use by this controller; it stays null until injection has run.
        /// </summary>
        [Inject]
        public UserGradeInfoController UserGradeInfoController;
        /// <summary>
        /// Holds the last initialized view model and stays null until InitializeGradeRecords has
        /// run.
        /// </summary>
        private GradeRecordsViewModel _mGradeRecordsViewModel = null;
        public override void InitializeGradeRecords(GradeRecordsViewModel viewModel) {
            base.InitializeGradeRecords(viewModel);
            _mGradeRecordsViewModel = viewModel;
        }
        /// <summary>
        /// Called when the command 'Get Grade Records' is executed from your ViewModel
        /// </summary>
        public override async void GetGradeRecords(GradeRecordsViewModel viewModel) {
            // Keeps the base behaviour for the Get Grade Records command.
            base.GetGradeRecords(viewModel);
            var records = await GradeRecordServices.GetGradeRecords();
            if (records == null) return;
            Publish(new RefreshMyGradeContentEvent { MyGradeTop = MyGradeTop.Record, GradeRecords = records });
        }
    }
}
