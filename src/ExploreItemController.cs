/*
 * Item controller for explore view models; initialization adds nothing beyond
 * InitializeExploreItem in the base class.
 */
using UnityEngine;
using TaldeTec;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;

public class ExploreItemController : ExploreItemControllerBase {

    public override void InitializeExploreItem(ExploreItemViewModel viewModel)
    {
        base.InitializeExploreItem(viewModel);
    }
}
