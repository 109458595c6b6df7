/*
 * Concrete view model that adds nothing to MainPagePlaceDetailViewModelBase; its constructor only
 * passes the event aggregator to the base.
 */
namespace TaldeTec{
	using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	using uFrame.MVVM.Models;
	using uFrame.MVVM.Services;
	using uFrame.Attributes;
	using uFrame.Kernel.Serialization;

public class MainPagePlaceDetailViewModel : MainPagePlaceDetailViewModelBase{
	public MainPagePlaceDetailViewModel(uFrame.Kernel.IEventAggregator aggregator)
        : base(aggregator)
        {
		}
	}
}
