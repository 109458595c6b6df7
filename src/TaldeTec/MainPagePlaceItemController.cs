/*
 * Controller for main page place item view models; initialization defers wholly to the base
 * controller.
 */
using TaldeTec.ViewModels.MainPages;
using uFrame.Kernel;
using uFrame.MVVM;

namespace TaldeTec
{
    public class MainPagePlaceItemController : MainPagePlaceItemControllerBase
    {
        public override void InitializeMainPagePlaceItem(MainPagePlaceItemViewModel viewModel)
        {
            base.InitializeMainPagePlaceItem(viewModel);
        }
    }
}
