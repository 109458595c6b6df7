/*
 * Concrete figure view model that only forwards the event aggregator to FigureGuiViewModelBase's
 * constructor.
 */
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class FigureGuiViewModel : FigureGuiViewModelBase
    {
        public FigureGuiViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
