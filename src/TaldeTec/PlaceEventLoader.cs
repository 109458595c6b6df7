/*
 * Registers four controllers with the dependency container when the system loads, each paired with
 * a new view model manager for its view model type. Each controller comes from an injectable
 * property that, if nothing was injected, creates an instance through the container on first read
 * and caches it. Load reads these properties, so any controller that was not injected is built at
 * the moment it is registered. PlaceEventLoader only forwards Load to the base class.
 */
using Newtonsoft.Json.Bson;
using UnityEngine;
using UnityEngine.EventSystems;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class PlaceEventLoader : PlaceEventLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }

    /// <summary>
    /// The four controllers come from the shared Container, so any dependencies they have are
    /// resolved as the container is set up.
    /// </summary>
    public class PlaceEventLoaderBase : SystemLoader
    {
        /// <summary>
        /// Backing field; it stays null until injection assigns it or the getter creates an
        /// instance.
        /// </summary>
        private ExploreARController _ExploreARController;

        private ExploreRoleItemController _ExploreRoleItemController;

        private TapController _TapController;

        private ExploreRoleDialogItemController _ExploreRoleDialogItemController;

        /// <summary>
        /// If injection set this property, that controller is used; otherwise the getter creates
        /// one and keeps it, so later reads return the same object.
        /// </summary>
        [Inject]
        public virtual ExploreARController ExploreARController
        {
            get
            {
                if ((this._ExploreARController == null))
                {
                    // Runs only while the field is null, so a value assigned through the setter is
                    // not replaced.
                    this._ExploreARController = ((ExploreARController)(this.Container.CreateInstance(typeof(ExploreARController), null)));
                }
                return this._ExploreARController;
            }
            set
            {
                this._ExploreARController = value;
            }
        }

        [Inject]
        public virtual ExploreRoleItemController ExploreRoleItemController
        {
            get
            {
                if ((this._ExploreRoleItemController == null))
                {
                    this._ExploreRoleItemController = ((ExploreRoleItemController)(this.Container.CreateInstance(typeof(ExploreRoleItemController), null)));
                }
                return this._ExploreRoleItemController;
            }
            set
            {
                this._ExploreRoleItemController = value;
            }
        }

        [Inject]
        public virtual TapController TapController
        {
            get
            {
                if ((this._TapController == null))
                {
                    this._TapController = ((TapController)(this.Container.CreateInstance(typeof(TapController), null)));
                }
                return this._TapController;
            }
            set
            {
                this._TapController = value;
            }
        }

        [Inject]
        public virtual ExploreRoleDialogItemController ExploreRoleDialogItemController
        {
            get
            {
                if ((this._ExploreRoleDialogItemController == null))
                {
                    this._ExploreRoleDialogItemController = ((ExploreRoleDialogItemController)(this.Container.CreateInstance(typeof(ExploreRoleDialogItemController), null)));
                }
                return this._ExploreRoleDialogItemController;
            }
            set
            {
                this._ExploreRoleDialogItemController = value;
            }
        }

        public override void Load()
        {
            // Each view model manager is registered just before its matching controller, pairing
            // the view model type with the controller that initializes it.
            this.Container.RegisterViewModelManager<ExploreARViewModel>(new ViewModelManager<ExploreARViewModel>());
            // Reading the property here creates the controller if none was injected.
            this.Container.RegisterController<ExploreARController>(this.ExploreARController);
            this.Container.RegisterViewModelManager<ExploreRoleItemViewModel>(new ViewModelManager<ExploreRoleItemViewModel>());
            this.Container.RegisterController<ExploreRoleItemController>(this.ExploreRoleItemController);
            this.Container.RegisterViewModelManager<TapViewModel>(new ViewModelManager<TapViewModel>());
            this.Container.RegisterController<TapController>(this.TapController);
            this.Container.RegisterViewModelManager<ExploreRoleDialogItemViewModel>(new ViewModelManager<ExploreRoleDialogItemViewModel>());
            // The last pair covers the dialog item controller, which, like the role item
            // controller, only runs its base initialization.
            this.Container.RegisterController<ExploreRoleDialogItemController>(this.ExploreRoleDialogItemController);
        }
    }
}
