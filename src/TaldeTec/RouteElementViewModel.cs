/*
 * A concrete RouteElementViewModel that only forwards the event aggregator to its generated base.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class RouteElementViewModel : RouteElementViewModelBase
    {
        public RouteElementViewModel(IEventAggregator aggregator) : base(aggregator) {
            }
        
        /// <summary>
        /// Override point for custom setup. base.Bind must stay first so the generated properties
        /// exist.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
    }
}
