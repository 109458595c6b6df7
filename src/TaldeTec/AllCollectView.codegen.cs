namespace TaldeTec
{
    using System;
    using Invert.StateMachine;
    using uFrame.Attributes;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using uFrame.Serialization;
    using UniRx;
    using uFrame.Kernel.Serialization;
    using TaldeTec;
    
    public partial class AllCollectViewBase : uFrame.MVVM.Views.ViewBase
    {
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Names the view model type for this view; the AllCollect accessor below casts to the same
        /// type.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(AllCollectViewModel);
            }
        }
        
        /// <summary>
        /// This is the resolved ViewModel as AllCollectViewModel.  This is a helper method that will automatically cast the ViewModelObject to the correct type.
        /// </summary>
        /// <value>
        /// The AllCollect.
        /// </value>
        public AllCollectViewModel AllCollect
        {
            get
            {
                // Direct cast: throws InvalidCastException if another view model type is bound,
                // and yields null when none is.
                return ((AllCollectViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
        }
    }
}
