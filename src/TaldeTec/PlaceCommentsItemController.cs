/*
 * Tracks comment-item view models, which have no commands. Initialize casts the model, and
 * InitializePlaceCommentsItem adds it to the injected manager. DisposingViewModel removes it, so
 * PlaceCommentsItemViewModels lists the models between those two calls. CreatePlaceCommentsItem
 * gets a model from the base Create with a new GUID string as its identifier, and CreateEmpty
 * builds the bare instance on the event aggregator. The subclass override only calls through to
 * the base.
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
    public class PlaceCommentsItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<PlaceCommentsItemViewModel> _PlaceCommentsItemViewModelManager;

        /// <summary>
        /// Injected under the key "PlaceCommentsItem". While it is null, the enumerable and both
        /// manager calls throw NullReferenceException.
        /// </summary>
        [Inject("PlaceCommentsItem")]
        public IViewModelManager<PlaceCommentsItemViewModel> PlaceCommentsItemViewModelManager
        {
            get
            {
                return _PlaceCommentsItemViewModelManager;
            }
            set
            {
                _PlaceCommentsItemViewModelManager = value;
            }
        }

        public IEnumerable<PlaceCommentsItemViewModel> PlaceCommentsItemViewModels
        {
            get
            {
                return PlaceCommentsItemViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException if handed a model of another type.
            InitializePlaceCommentsItem(((PlaceCommentsItemViewModel)(viewModel)));
        }

        public virtual PlaceCommentsItemViewModel CreatePlaceCommentsItem()
        {
            return ((PlaceCommentsItemViewModel)(Create(Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PlaceCommentsItemViewModel(EventAggregator);
        }

        public virtual void InitializePlaceCommentsItem(PlaceCommentsItemViewModel viewModel)
        {
            PlaceCommentsItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            // The base cleanup runs before the model leaves the manager.
            base.DisposingViewModel(viewModel);
            PlaceCommentsItemViewModelManager.Remove(viewModel);
        }
    }

    public class PlaceCommentsItemController : PlaceCommentsItemControllerBase
    {
        public override void InitializePlaceCommentsItem(PlaceCommentsItemViewModel viewModel)
        {
            base.InitializePlaceCommentsItem(viewModel);
        }
    }
}
