using uFrame.IOC;

namespace TaldeTec
{
    /// <summary>
    /// Daily sign-in: the days signed in a row (the stamps SignTimeHelp draws) and signing in today for points.
    /// </summary>
    public class UserSignController : UserSignControllerBase
    {
        [Inject]
        public GradeService GradeService;

        public override async void GetUserSign(UserSignViewModel viewModel)
        {
            base.GetUserSign(viewModel);
            var sign = await GradeService.GetUserSign();
            if (sign == null) return;
            viewModel.IsSigned = sign.IsSigned;
            viewModel.SignDays = sign.Days;
        }

        public override async void ClickSign(UserSignViewModel viewModel)
        {
            base.ClickSign(viewModel);
            if (viewModel.IsSigned || !await GradeService.Sign()) return;
            viewModel.IsSigned = true;
            viewModel.SignDays++;
            Publish(new RefreshUserGradeEvent());
        }
    }
}
