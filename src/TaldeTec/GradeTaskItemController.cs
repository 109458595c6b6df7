using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec {
    /// <summary>
    /// A daily task's row: clicking it claims the task's points.
    /// </summary>
    public class GradeTaskItemController : GradeTaskItemControllerBase {
		/// <summary>
		/// Set all initialization here
		/// </summary>
		public override void InitializeGradeTaskItem(GradeTaskItemViewModel viewModel) {
			base.InitializeGradeTaskItem(viewModel);
		}
		
		public override void GetGradeTasks(GradeTaskItemViewModel viewModel) {
			base.GetGradeTasks(viewModel);
		}
		
		[Inject]
		public GradeService GradeService;

		/// <summary>
		/// Claims the points of a task done today and not yet claimed.
		/// </summary>
		public override async void ClickGradeTask(GradeTaskItemViewModel viewModel) {
			base.ClickGradeTask(viewModel);
			if (!viewModel.IsDone || viewModel.IsGot || !await GradeService.FinishGradeTask(viewModel.Id)) return;
			viewModel.IsGot = true;
			Publish(new RefreshUserGradeEvent());
		}
    }
}
