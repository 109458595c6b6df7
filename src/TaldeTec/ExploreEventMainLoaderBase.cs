/*
 * Registers the ExploreEventMain view model manager and its controller with the container when the
 * system loader runs. Load reads the controller through its property, so the controller it
 * registers is either the injected one or one the container creates on that first read.
 */
using uFrame.Attributes;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.ECS;
using Invert.uFrame.ECS;
namespace TaldeTec
{
    public class ExploreEventMainLoaderBase : SystemLoader {
        private ExploreEventMainController _ExploreEventMainController;
        [uFrame.IOC.Inject]
        public virtual ExploreEventMainController ExploreEventMainController {
            get {
                // Created lazily and cached, so repeated reads return the same instance until the
                // setter replaces it.
                if ((this._ExploreEventMainController == null)) {
                    this._ExploreEventMainController = (this.Container.CreateInstance(typeof(ExploreEventMainController)) as ExploreEventMainController);
                }
                return this._ExploreEventMainController;
            }
            set {
                this._ExploreEventMainController = value;
            }
        }
        public override void Load() {
            base.Container.RegisterViewModelManager<ExploreEventMainViewModel>(new ViewModelManager<ExploreEventMainViewModel>());
            base.Container.RegisterController(this.ExploreEventMainController);
        }
    }
}
