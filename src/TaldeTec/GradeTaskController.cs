/*
 * Fills a task view model's Tasks with one GradeTaskItemViewModel per task that GradeService
 * returns. Each item copies the task's id, name, grade, done flag and claimed flag.
 */
using System.Linq;
using uFrame.IOC;

namespace TaldeTec
{
    /// <summary>
    /// Lists today's tasks, each a row whose click claims its points.
    /// </summary>
    public class GradeTaskController : GradeTaskControllerBase
    {
        [Inject]
        public GradeService GradeService;

        public override async void GetGradeTask(GradeTaskViewModel viewModel)
        {
            base.GetGradeTask(viewModel);
            var tasks = await GradeService.GetGradeTasks();
            // GetGradeTasks returns null when the server fails, and then the rows already shown
            // are kept.
            if (tasks == null) return;
            // Old rows are dropped only once new data is in hand.
            viewModel.Tasks.Clear();
            viewModel.Tasks.AddRange(tasks.Select(t =>
            {
                var item = this.CreateViewModel<GradeTaskItemViewModel>();
                item.Id = t.Id;
                item.Name = t.Name;
                item.Grade = t.Grade;
                item.IsDone = t.IsDone;
                item.IsGot = t.IsGot;
                return item;
            }));
        }
    }
}
