/*
 * Keeps a slider in step with the completion value of its ExploreListViewModel.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace TaldeTec
{
    public partial class ExploreListView : ExploreListViewBase
    {
        
        /// <summary>
        /// Typed reference cached at initialization. It is null if the model is of another type.
        /// </summary>
        private ExploreListViewModel _vm;
        [SerializeField]
        private Slider _slider;
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            
            base.InitializeViewModel(model);
            _vm = model as ExploreListViewModel;
        }

        public override void Bind()
        {
            
            base.Bind();
        }
          
        public override void CompleteChanged(float arg1)
        {
            base.CompleteChanged(arg1);
            // Reads Complete from the cached model rather than from arg1.
            _slider.value = _vm.Complete;
        }
    }

}
