using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec {
    /// <summary>
    /// Keeps the base behaviour for now; the overrides are where item-specific handling goes.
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
		
		public override void ClickGradeTask(GradeTaskItemViewModel viewModel) {
			base.ClickGradeTask(viewModel);
		}
    }
}
