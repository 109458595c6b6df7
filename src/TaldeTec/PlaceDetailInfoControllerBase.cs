/*
 * Connects the place detail view model's two commands, PlaceIdChange and BackBtn, to overridable
 * hooks. InitializePlaceDetailInfo sets each command's Action to a handler and then adds the model
 * to the injected manager, and DisposingViewModel removes it. Handlers recover the view model from
 * the command's Sender with an as cast, so a Sender of another type, or none, reaches the hook as
 * null. The hook bodies are empty so that subclasses can fill them.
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
    public class PlaceDetailInfoControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<PlaceDetailInfoViewModel> _PlaceDetailInfoViewModelManager;

        /// <summary>
        /// Injected under the key "PlaceDetailInfo". It must be set before any model is
        /// initialized, disposed or listed, since each of those dereferences it.
        /// </summary>
        [Inject("PlaceDetailInfo")]
        public IViewModelManager<PlaceDetailInfoViewModel> PlaceDetailInfoViewModelManager
        {
            get
            {
                return _PlaceDetailInfoViewModelManager;
            }
            set
            {
                _PlaceDetailInfoViewModelManager = value;
            }
        }

        public IEnumerable<PlaceDetailInfoViewModel> PlaceDetailInfoViewModels
        {
            get
            {
                return PlaceDetailInfoViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for a model of another type.
            InitializePlaceDetailInfo(((PlaceDetailInfoViewModel)(viewModel)));
        }

        public virtual PlaceDetailInfoViewModel CreatePlaceDetailInfo()
        {
            // The model is built through the base Create with a new GUID string as its identifier.
            return ((PlaceDetailInfoViewModel)(Create(Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PlaceDetailInfoViewModel(EventAggregator);
        }

        public virtual void InitializePlaceDetailInfo(PlaceDetailInfoViewModel viewModel)
        {
            // Both command properties must be non-null here. The handlers are attached before the
            // manager Add, so a throw leaves the model unregistered.
            viewModel.PlaceIdChange.Action = new Action<PlaceIdChangeCommand>(PlaceIdChangeHandler);
            viewModel.BackBtn.Action = new Action<BackBtnCommand>(BackBtnHandler);
            PlaceDetailInfoViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PlaceDetailInfoViewModelManager.Remove(viewModel);
        }

        public virtual void PlaceIdChange(PlaceDetailInfoViewModel viewModel)
        {
        }

        public virtual void BackBtn(PlaceDetailInfoViewModel viewModel)
        {
        }

        public virtual void PlaceIdChangeHandler(PlaceIdChangeCommand command)
        {
            // The as cast yields null for a missing or foreign Sender, and the hook then receives
            // null.
            PlaceIdChange(command.Sender as PlaceDetailInfoViewModel);
        }

        public virtual void BackBtnHandler(BackBtnCommand command)
        {
            BackBtn(command.Sender as PlaceDetailInfoViewModel);
        }
    }
}
