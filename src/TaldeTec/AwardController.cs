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
    /// Adds logging to the award click while keeping the base behaviour.
    /// </summary>
    public class AwardController : AwardControllerBase
    {
		
		public override void InitializeAward(AwardViewModel viewModel) {
			base.InitializeAward(viewModel);
		}
		
		public override void ClickAward(AwardViewModel viewModel) {
			// The base call comes first so the inherited click handling always runs before the
			// log.
			base.ClickAward(viewModel);
            Debug.Log("122");
		}
    }
}
