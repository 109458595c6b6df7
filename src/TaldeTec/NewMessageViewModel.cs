/*
 * Concrete new-message view model that only passes the event aggregator to its base constructor.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
	public class NewMessageViewModel : NewMessageViewModelBase
	{
	    public NewMessageViewModel(uFrame.Kernel.IEventAggregator aggregator):
			base(aggregator)
		{
		}
	}
}
