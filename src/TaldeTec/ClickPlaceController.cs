/*
 * Keeps a registry of click-place view models. Initialize casts each model and passes it to
 * InitializeClickPlace, which adds it to an injected manager. DisposingViewModel takes it out
 * again, so ClickPlaceViewModels lists the models between those two calls. CreateClickPlace gets a
 * model from the base Create with a new GUID string as its identifier, and CreateEmpty builds the
 * bare instance on the event aggregator. ClickPlaceController overrides both hooks but only calls
 * through to the base.
 */
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using Object = System.Object;

namespace TaldeTec
{
    public class ClickPlaceControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<ClickPlaceViewModel> _ClickPlaceViewModelManager;

        /// <summary>
        /// Set by injection under the key "ClickPlace". While it is null, ClickPlaceViewModels,
        /// InitializeClickPlace and DisposingViewModel all throw NullReferenceException.
        /// </summary>
        [Inject("ClickPlace")]
        public IViewModelManager<ClickPlaceViewModel> ClickPlaceViewModelManager
        {
            get
            {
                return _ClickPlaceViewModelManager;
            }
            set
            {
                _ClickPlaceViewModelManager = value;
            }
        }

        public IEnumerable<ClickPlaceViewModel> ClickPlaceViewModels
        {
            get
            {
                return ClickPlaceViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a model of another type reaches this
            // controller.
            InitializeClickPlace(((ClickPlaceViewModel)(viewModel)));
        }

        public virtual ClickPlaceViewModel CreateClickPlace()
        {
            return ((ClickPlaceViewModel)(Create(Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ClickPlaceViewModel(EventAggregator);
        }

        public virtual void InitializeClickPlace(ClickPlaceViewModel viewModel)
        {
            ClickPlaceViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            // The base cleanup runs first, and only then is the model dropped from the manager.
            base.DisposingViewModel(viewModel);
            ClickPlaceViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Empty in the base so subclasses can override it. The derived override below only
        /// forwards the model and argument.
        /// </summary>
        public virtual void showContent(ClickPlaceViewModel viewModel, int arg)
        {
        }
    }

    public class ClickPlaceController : ClickPlaceControllerBase
    {
        public override void InitializeClickPlace(ClickPlaceViewModel viewModel)
        {
            base.InitializeClickPlace(viewModel);
        }

        public override void showContent(ClickPlaceViewModel viewModel, int arg)
        {
            base.showContent(viewModel, arg);
        }
    }
}
