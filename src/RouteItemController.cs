/*
 * Item controller for route view models; initialization adds nothing beyond the base class
 * registration.
 */
using UnityEngine;
using TaldeTec;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;

public class RouteItemController : RouteItemControllerBase {

    public override void InitializeRouteItem(RouteItemViewModel viewModel)
    {
        base.InitializeRouteItem(viewModel);
    }
}
