/*
 * Unity view base for CollectExchangeViewModel that seeds the model's RouteId from a value set on
 * the component and, when enabled, forwards later RouteId changes to an overridable handler.
 * InitializeViewModel copies _RouteId into the model. Bind then subscribes RouteIdChanged to the
 * model's RouteIdProperty, passing _RouteIdOnlyWhenChanged along.
 */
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
    
    public partial class CollectExchangeViewBase : uFrame.MVVM.Views.ViewBase
    {
        /// <summary>
        /// Serialized by Unity but hidden from the default inspector; InitializeViewModel makes its
        /// value the model's starting RouteId.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public int _RouteId;
        
        /// <summary>
        /// Passed as the last argument of BindProperty in Bind; it has no effect while _BindRouteId
        /// is false.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_RouteIdonlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("RouteId")]
        [UnityEngine.HideInInspector()]
        protected bool _RouteIdOnlyWhenChanged;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType
        {
            get
            {
                return typeof(CollectExchangeViewModel);
            }
        }
        
        /// <summary>
        /// This is the resolved ViewModel as CollectExchangeViewModel.  This is a helper method that will automatically cast the ViewModelObject to the correct type.
        /// </summary>
        /// <value>
        /// The CollectExchange.
        /// </value>
        public CollectExchangeViewModel CollectExchange
        {
            get
            {
                return ((CollectExchangeViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // The base runs first, then the cast; a model of any other type throws
            // InvalidCastException here.
            base.InitializeViewModel(model);
            ((CollectExchangeViewModel)(model)).RouteId = this._RouteId;
        }
        
        public override void Bind()
        {
            base.Bind();
            // Clearing _BindRouteId skips the subscription, so this view never calls
            // RouteIdChanged. RouteIdProperty is read here and stays null until the view model's
            // own Bind has run.
            if ((this._BindRouteId == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, this.CollectExchange.RouteIdProperty, this.RouteIdChanged, this._RouteIdOnlyWhenChanged);
            }
        }
        
        [uFrame.MVVM.Attributes.UFToggleGroup("RouteId")]
        [UnityEngine.HideInInspector()]
        public bool _BindRouteId = true;
        
        /// <summary>
        /// Empty hook that receives the new RouteId value; a derived view overrides it to react.
        /// </summary>
        public virtual void RouteIdChanged(int arg1)
        {
            
        }
        
    }
}
