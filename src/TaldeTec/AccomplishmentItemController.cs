/*
 * Game-side achievement item controller; its initialization override only calls the base, which
 * wires the click signal and registers the view model.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
	using uFrame.IOC;
	using uFrame.MVVM.ViewModels;
	using uFrame.Kernel;
	using UnityEngine;
    
	public partial class AccomplishmentItemController : AccomplishmentItemControllerBase
	{

        // Called on each ViewModel creation
        public override void InitializeAccomplishmentItem(AccomplishmentItemViewModel viewModel)
        {                               
            base.InitializeAccomplishmentItem(viewModel);
        }
        
        

	}
}
