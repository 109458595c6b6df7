/*
 * Controller for explore role item view models; initialization defers to the base class with no
 * added setup.
 */
using DG.Tweening;
using UnityEngine;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ExploreRoleItemController : ExploreRoleItemControllerBase
    {
        public override void InitializeExploreRoleItem(ExploreRoleItemViewModel viewModel)
        {
            base.InitializeExploreRoleItem(viewModel);
        }
    }
}
