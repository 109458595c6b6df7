// Replaces uFrame's part MVVM (ViewService): gives views their view models and instantiates views.
using uFrame.Kernel;
using uFrame.MVVM.Events;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;

namespace uFrame.MVVM.Services
{
    /// <summary>On the kernel: a created view without a view model gets one (if BindOnStart); a destroyed view's view
    /// model is disposed when no view holds it any more (if DisposeViewModelOnDestroy); a disposed view model leaves
    /// the container.</summary>
    public class ViewService : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
            OnEvent<ViewCreatedEvent>().Subscribe(e =>
            {
                if (e.View.ViewModelObject == null && e.View.BindOnStart) FetchViewModel(e.View);
            }).DisposeWith(this);
            OnEvent<ViewDestroyedEvent>().Subscribe(e =>
            {
                var viewModel = e.View.ViewModelObject;
                if (viewModel != null && e.View.DisposeViewModelOnDestroy && viewModel.References <= 0) viewModel.Dispose();
            }).DisposeWith(this);
            OnEvent<ViewModelDestroyedEvent>().Subscribe(e => uFrameKernel.Container.RemoveInstance(e.ViewModel)).DisposeWith(this);
        }

        /// <summary>The view's view model: its own, else the one registered under its type and identifier, else a new one
        /// from the controller of its type, which the view initializes before it binds.</summary>
        public static ViewModel FetchViewModel(ViewBase view)
        {
            if (view.ViewModelObject != null) return view.ViewModelObject;
            var viewModel = (ViewModel)uFrameKernel.Container.Resolve(view.ViewModelType, view.Identifier);
            if (viewModel == null)
            {
                viewModel = MVVMKernelExtensions.CreateViewModel(view.ViewModelType, view.Identifier);
                view.InitializeCreatedViewModel(viewModel);
            }
            view.ViewModelObject = viewModel;
            return viewModel;
        }

        /// <summary>A clone of the prefab (by default the resource named after the view model type without "ViewModel"),
        /// bound to the view model, with CreateEventData set; null when there is no prefab.</summary>
        internal static ViewBase InstantiateView(GameObject prefab, ViewModel viewModel)
        {
            if (prefab == null && viewModel != null) prefab = Resources.Load<GameObject>(viewModel.GetType().Name.Replace("ViewModel", ""));
            if (prefab == null) return null;
            var view = Instantiate(prefab).GetComponent<ViewBase>();
            view.CreateEventData = new ViewCreatedEvent { View = view };
            view.ViewModelObject = viewModel;
            return view;
        }
    }
}
