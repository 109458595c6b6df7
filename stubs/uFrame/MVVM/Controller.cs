// Replaces uFrame's part MVVM (controllers): Controller and the container extensions of MVVM.
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace uFrame.MVVM
{
    /// <summary>Creates the view models of one type. A view model created before Setup waits, and Setup initializes it.</summary>
    public abstract class Controller : SystemService
    {
        readonly List<ViewModel> waiting = new List<ViewModel>();
        bool isSetUp;

        public override void Setup()
        {
            base.Setup();
            isSetUp = true;
            foreach (var viewModel in waiting) Initialize(viewModel);
            waiting.Clear();
        }

        /// <summary>A new view model, registered under the identifier, initialized (once set up).</summary>
        public virtual ViewModel Create(string identifier)
        {
            var viewModel = CreateEmpty(identifier);
            if (!isSetUp)
            {
                waiting.Add(viewModel);
                return viewModel;
            }
            Initialize(viewModel);
            return viewModel;
        }

        /// <summary>A new view model with its identifier and disposer, registered but not initialized.</summary>
        public ViewModel CreateEmpty(string identifier)
        {
            var viewModel = CreateEmpty();
            viewModel.Disposer = DisposingViewModel;
            viewModel.Identifier = identifier;
            uFrameKernel.Container.RegisterInstance(typeof(ViewModel), viewModel, identifier, false);
            uFrameKernel.Container.RegisterInstance(viewModel.GetType(), viewModel, identifier, false);
            return viewModel;
        }

        public virtual ViewModel CreateEmpty() { throw new NotImplementedException(GetType().Name + " must override CreateEmpty."); }

        public virtual void Initialize(ViewModel viewModel) { }

        public virtual void DisposingViewModel(ViewModel viewModel) { }

        /// <summary>A view model made by the controller of its type.</summary>
        public T CreateViewModel<T>(string identifier = null) where T : ViewModel
        {
            return (T)MVVMKernelExtensions.CreateViewModel(typeof(T), identifier);
        }
    }

    public static class MVVMKernelExtensions
    {
        /// <summary>Registers the controller under ISystemService (named by its class), under TController, and as the
        /// Controller named after its view model type (XController gives "XViewModel"), injecting it then: the
        /// manager it injects must be registered before.</summary>
        public static void RegisterController<TController>(this IUFrameContainer container, TController controller) where TController : Controller
        {
            container.RegisterInstance<ISystemService>(controller, controller.GetType().Name, false);
            container.RegisterInstance(controller, null, false);
            var name = typeof(TController).Name;
            var at = name.LastIndexOf("Controller", StringComparison.Ordinal);
            if (at >= 0) name = name.Substring(0, at) + "ViewModel" + name.Substring(at + "Controller".Length);
            container.RegisterInstance<Controller>(controller, name);
        }

        /// <summary>Registers the manager unnamed and under the view model's name without "ViewModel" (XViewModel gives "X").</summary>
        public static void RegisterViewModelManager<TViewModel>(this IUFrameContainer container, IViewModelManager<TViewModel> manager) where TViewModel : ViewModel
        {
            container.RegisterInstance(manager, null, false);
            container.RegisterInstance(manager, typeof(TViewModel).Name.Replace("ViewModel", ""), false);
        }

        public static ViewModel CreateViewModel(Type viewModelType, string identifier = null)
        {
            var controller = uFrameKernel.Container.Resolve<Controller>(viewModelType.Name);
            if (controller == null) throw new Exception("Controller could not be found for " + viewModelType.Name);
            return controller.Create(identifier ?? Guid.NewGuid().ToString());
        }

        public static T CreateViewModel<T>() where T : ViewModel
        {
            return (T)CreateViewModel(typeof(T));
        }
    }
}
