/*
 * Concrete view model that adds nothing to AFullingShotViewModelBase; its constructor only
 * forwards the event aggregator to the base.
 */
namespace TaldeTec{
	using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	using uFrame.MVVM.Models;
	using uFrame.MVVM.Services;
	using uFrame.Attributes;
	using uFrame.Kernel.Serialization;

public class AFullingShotViewModel : AFullingShotViewModelBase{
	public AFullingShotViewModel(uFrame.Kernel.IEventAggregator aggregator)
        : base(aggregator)
        {
		}
	}
}
