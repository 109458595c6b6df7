/*
 * A concrete RouteItemViewModel that only passes the event aggregator to its generated base class.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class RouteItemViewModel : RouteItemViewModelBase
    {
        public RouteItemViewModel(IEventAggregator aggregator) : base(aggregator) {
            }
    }
}
