/*
 * Handles a click on a store award. It builds an AwardStore carrying the clicked award's id,
 * publishes it in a ClickAwardEvent, then opens the award details window and passes it that same
 * object.
 */
namespace TaldeTec {
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM.Bindings;
    using uFrame.Attributes;
    using uFrame.MVVM.ViewModels;

    /// <summary>
    /// A click on an award of the store opens its detail.
    /// </summary>
    public class AwardController : AwardControllerBase
    {
		
		public override void InitializeAward(AwardViewModel viewModel) {
			base.InitializeAward(viewModel);
		}
		
		public override void ClickAward(AwardViewModel viewModel) {
			base.ClickAward(viewModel);
            Debug.Log("122");
            // Only AwardId is filled in. The published event and the details window share this one
            // instance.
            var awardStore = new Assets.Code.Grade.Services.AwardStore { AwardId = viewModel.AwardId };
            Publish(new ClickAwardEvent { AwardStore = awardStore });
            var gui = FensaBex.Common.GuiManager.Instance.Open<AwardDetailsGui>();
            // If Open returns null, the data is not passed, but the event has already been
            // published.
            if (gui != null) gui.SetData(awardStore);
		}
    }
}
