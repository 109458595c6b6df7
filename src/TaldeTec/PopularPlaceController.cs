/*
 * Controller for popular place view models; initialization only runs the base controller's logic.
 */
using uFrame.Kernel;
using uFrame.MVVM;

namespace TaldeTec
{
    public class PopularPlaceController : PopularPlaceControllerBase
    {

        public override void InitializePopularPlace(PopularPlaceViewModel viewModel)
        {
            base.InitializePopularPlace(viewModel);
        }
    }
}
