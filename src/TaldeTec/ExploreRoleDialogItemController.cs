/*
 * Controller for explore role dialog item view models; its initializer just runs the base class
 * initialization.
 */
using UnityEngine;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ExploreRoleDialogItemController : ExploreRoleDialogItemControllerBase
    {
        public override void InitializeExploreRoleDialogItem(ExploreRoleDialogItemViewModel viewModel)
        {
            base.InitializeExploreRoleDialogItem(viewModel);
        }
    }
}
