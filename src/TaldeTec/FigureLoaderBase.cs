/*
 * System loader that registers five view-model managers and their controllers with the container.
 * Each controller sits behind an [Inject] property whose getter creates an instance through
 * Container.CreateInstance while the field is still null. Load therefore works whether or not
 * injection has set the controller first. Load pairs each view-model type with a new
 * ViewModelManager, then registers the matching controller by reading that property.
 */
using TaldeTec;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.Kernel.Serialization.Surrogates;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using System.ComponentModel;
using uFrame.Attributes;
using uFrame.IOC;

#region FigureLoader Loader

namespace TaldeTec
{
	#region FigureLoader Loader

    public class FigureLoaderBase : uFrame.Kernel.SystemLoader
    {
		
		/// <summary>
		/// Backing fields for the controller properties; null means the controller has not yet been
		/// injected or created.
		/// </summary>
		private KnapsacksController _KnapsacksController;
		
		private ShowFigureGuiController _ShowFigureGuiController;
		
		private PathKnapsacksController _PathKnapsacksController;
		
		private FigureItemController _FigureItemController;
		
		private FigureGuiController _FigureGuiController;

       	
        /// <summary>
        /// A value set through this setter, by injection or by hand, is kept; otherwise the first
        /// get creates one. The as-cast yields null if CreateInstance returns another type, and the
        /// next get then tries again.
        /// </summary>
        [Inject]
        public virtual KnapsacksController KnapsacksController
        {
            get
            {
                // Lazy creation needs Container to be set when this getter first runs.
                if (_KnapsacksController == null)
                {
                    _KnapsacksController = Container.CreateInstance(typeof(KnapsacksController)) as KnapsacksController;
                }
                return _KnapsacksController;
            }
            set
            {
                _KnapsacksController = value;
            }
        }
        
        [Inject]
        public virtual ShowFigureGuiController ShowFigureGuiController
        {
            get
            {
                if (_ShowFigureGuiController == null)
                {
                    _ShowFigureGuiController = Container.CreateInstance(typeof(ShowFigureGuiController)) as ShowFigureGuiController;
                }
                return _ShowFigureGuiController;
            }
            set
            {
                _ShowFigureGuiController = value;
            }
        }
        
        [Inject]
        public virtual PathKnapsacksController PathKnapsacksController
        {
            get
            {
                if (_PathKnapsacksController == null)
                {
                    _PathKnapsacksController = Container.CreateInstance(typeof(PathKnapsacksController)) as PathKnapsacksController;
                }
                return _PathKnapsacksController;
            }
            set
            {
                _PathKnapsacksController = value;
            }
        }
        
        [Inject]
        public virtual FigureItemController FigureItemController
        {
            get
            {
                if (_FigureItemController == null)
                {
                    _FigureItemController = Container.CreateInstance(typeof(FigureItemController)) as FigureItemController;
                }
                return _FigureItemController;
            }
            set
            {
                _FigureItemController = value;
            }
        }
        
        [Inject]
        public virtual FigureGuiController FigureGuiController
        {
            get
            {
                if (_FigureGuiController == null)
                {
                    _FigureGuiController = Container.CreateInstance(typeof(FigureGuiController)) as FigureGuiController;
                }
                return _FigureGuiController;
            }
            set
            {
                _FigureGuiController = value;
            }
        }
       
        /// <summary>
        /// Registers five fixed pairs, each manager before its controller: Knapsacks,
        /// ShowFigureGui, PathKnapsacks, FigureItem, FigureGui. Reading each controller property
        /// here is what creates any controller that has not been injected.
        /// </summary>
        public override void Load()
        {
			 
            Container.RegisterViewModelManager<KnapsacksViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<KnapsacksViewModel>());
			// Reads the property, not the field, so a still-null field gets a new instance before
			// registration.
			Container.RegisterController<KnapsacksController>(this.KnapsacksController);            

			Container.RegisterViewModelManager<ShowFigureGuiViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ShowFigureGuiViewModel>());
			Container.RegisterController<ShowFigureGuiController>(this.ShowFigureGuiController);            

			Container.RegisterViewModelManager<PathKnapsacksViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<PathKnapsacksViewModel>());
			Container.RegisterController<PathKnapsacksController>(this.PathKnapsacksController);            

			Container.RegisterViewModelManager<FigureItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<FigureItemViewModel>());
			Container.RegisterController<FigureItemController>(this.FigureItemController);            

			Container.RegisterViewModelManager<FigureGuiViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<FigureGuiViewModel>());
			// FigureGui is the last pair, and FigureLoader registers its service only after this
			// method returns.
			Container.RegisterController<FigureGuiController>(this.FigureGuiController);            
        }
    }
    #endregion
}
#endregion
