/*
 * A concrete third-party login view whose InitializeViewModel and Bind only call
 * ThirdLoginViewBase, where the three button bindings and Execute methods live.
 */
namespace TaldeTec
{
    using UnityEngine.UI;
    using uFrame.Kernel;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    
    
    public class ThirdLoginView : ThirdLoginViewBase
    {
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
        }
    }
}
