/*
 * Passes view model initialization and binding straight to the base class and adds no behavior of
 * its own.
 */
using UnityEngine;


namespace TaldeTec
{
    public partial class RecommendPlaceItem : RecommendPlaceItemBase
    {
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }

}
