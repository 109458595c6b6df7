/*
 * Controller for sell items; its initializer only runs the base, which registers the view model.
 */
using uFrame.Kernel;
using uFrame.MVVM;

namespace TaldeTec {
    public class SellItemController : SellItemControllerBase
    {
       public override void InitializeSellItem(SellItemViewModel viewModel)
        {
            base.InitializeSellItem(viewModel);
            return ;
        }
    }
}
