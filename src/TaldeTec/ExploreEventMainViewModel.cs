/*
 * Concrete ExploreEventMain view model; it only forwards the event aggregator to the generated
 * base and adds no members.
 */
using uFrame.Attributes;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.ECS;
using Invert.uFrame.ECS;
namespace TaldeTec
{
    public class ExploreEventMainViewModel : ExploreEventMainViewModelBase {
        public ExploreEventMainViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
