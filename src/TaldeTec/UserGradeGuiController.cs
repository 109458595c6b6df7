/*
 * Fills a grade view model's UserGrade from GradeService after the base handler runs. Because the
 * method is async void, the caller does not wait for the grade to arrive.
 */
using uFrame.IOC;

namespace TaldeTec
{
    public class UserGradeGuiController : UserGradeGuiControllerBase
    {
        [Inject]
        public GradeService GradeService;

        public override async void GetUserGrade(UserGradeGuiViewModel viewModel)
        {
            base.GetUserGrade(viewModel);
            viewModel.UserGrade = await GradeService.GetUserGrade();
        }
    }
}
