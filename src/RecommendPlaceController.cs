/*
 * Turns a recommended place's GotoMainGui command into a SetMainPathForRouteDetail event that
 * carries that place's id.
 */
using UnityEngine;
using TaldeTec;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;

public class RecommendPlaceController : RecommendPlaceControllerBase {

    public override void InitializeRecommendPlace(RecommendPlaceViewModel viewModel)
    {
        base.InitializeRecommendPlace(viewModel);
    }

    public override void GotoMainGui(RecommendPlaceViewModel viewModel)
    {
        base.GotoMainGui(viewModel);
        // Published only after base.GotoMainGui has returned.
        this.Publish(new SetMainPathForRouteDetail
        {
            PlaceId = viewModel.PlaceId
        });
    }
}
