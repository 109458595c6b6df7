/*
 * A concrete logout view model that only passes the event aggregator on to LogoutViewModelBase.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class LogoutViewModel : LogoutViewModelBase
    {
        public LogoutViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
