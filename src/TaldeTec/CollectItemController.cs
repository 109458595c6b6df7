namespace TaldeTec
{
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.MVVM;
    using Invert.Common;
    using UniRx;
    using TaldeTec;
    using uFrame.MVVM.ViewModels;

    
    // ControllerClassStart - Controller
    
    public class CollectItemController : CollectItemControllerBase
    {
        
        // ForeachStart - Initializable
        
        public override void InitializeCollectItem(CollectItemViewModel viewModel)
        {
            // Keep this base call, since it is the step that registers the view model with its
            // manager.
            base.InitializeCollectItem(viewModel);
        }
                
        // ControllerClassEnd
    }
}
