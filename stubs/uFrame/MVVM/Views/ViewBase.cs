// Replaces uFrame's part MVVM (views): ViewBase, the view events and ViewComponent.
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Events;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;

namespace uFrame.MVVM.Views
{
    /// <summary>A view shows one view model. Setting ViewModelObject binds: the binding providers, Bind, then AfterBind.
    /// Once the kernel has loaded, a view not made by InstantiateView announces itself with ViewCreatedEvent, and the
    /// ViewService then gives it a view model if it has none.</summary>
    public abstract class ViewBase : uFrameComponent, IBindable
    {
        [SerializeField]
        string _id;

        public bool BindOnStart = true;
        public bool DisposeViewModelOnDestroy = true;

        readonly List<IDisposable> bindings = new List<IDisposable>();
        ViewModel viewModel;

        public abstract Type ViewModelType { get; }

        public virtual string DefaultIdentifier => null;

        /// <summary>The serialized identifier, else DefaultIdentifier, else a new GUID kept from then on.</summary>
        public string Identifier
        {
            get { return string.IsNullOrEmpty(_id) ? (_id = DefaultIdentifier ?? Guid.NewGuid().ToString()) : _id; }
            set { _id = value; }
        }

        public bool IsBound { get; private set; }

        public List<IBindingProvider> BindingProviders { get; } = new List<IBindingProvider>();

        /// <summary>Set by InstantiateView; the caller publishes it.</summary>
        public ViewCreatedEvent? CreateEventData { get; set; }

        public virtual ViewModel ViewModelObject
        {
            get { return viewModel; }
            set
            {
                if (value == viewModel) return;
                Unbind();
                viewModel = value;
                if (value == null) return;
                if (value.Identifier != null) Identifier = value.Identifier;
                value.References++;
                foreach (var provider in BindingProviders.ToArray()) provider.Bind(this);
                Bind();
                IsBound = true;
                AfterBind();
            }
        }

        /// <summary>Runs on a view model this view gets created for, before Bind.</summary>
        protected virtual void InitializeViewModel(ViewModel model) { }

        internal void InitializeCreatedViewModel(ViewModel model) { InitializeViewModel(model); }

        public virtual void Bind() { }
        public virtual void AfterBind() { }

        /// <summary>Releases this view's bindings and providers; the view model stays.</summary>
        public virtual void Unbind()
        {
            if (!IsBound) return;
            IsBound = false;
            foreach (var binding in bindings.ToArray()) binding.Dispose();
            bindings.Clear();
            foreach (var provider in BindingProviders.ToArray()) provider.Unbind(this);
            viewModel.References--;
        }

        public IDisposable AddBinding(IDisposable binding)
        {
            bindings.Add(binding);
            return binding;
        }

        public ViewBase InstantiateView(ViewModel model) { return ViewService.InstantiateView(null, model); }

        public ViewBase InstantiateView(GameObject prefab, ViewModel model) { return ViewService.InstantiateView(prefab, model); }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            if (CreateEventData == null) Publish(new ViewCreatedEvent { View = this });
        }

        protected override void OnDestroy()
        {
            Unbind();
            Publish(new ViewDestroyedEvent { View = this });
            base.OnDestroy();
        }
    }

    /// <summary>A part of a view, bound and unbound with it.</summary>
    public abstract class ViewComponent : MonoBehaviour, IBindingProvider
    {
        [SerializeField]
        ViewBase _View;

        public ViewBase View
        {
            get { return _View != null ? _View : (_View = GetComponent<ViewBase>()); }
            set { _View = value; }
        }

        public virtual void Awake()
        {
            if (View == null) return;
            if (View.IsBound) Bind(View);
            View.BindingProviders.Add(this);
        }

        public virtual void Bind(ViewBase view) { }
        public virtual void Unbind(ViewBase view) { }
    }
}

namespace uFrame.MVVM.Events
{
    public struct ViewCreatedEvent
    {
        public ViewBase View;
    }

    public struct ViewDestroyedEvent
    {
        public ViewBase View;
    }
}
