/*
 * Connects the public place detail view model's IdChange and BackBtn commands to overridable
 * hooks. InitializePublicPlaceDetailInfo sets each command's Action to a handler and then adds the
 * model to the injected manager, and DisposingViewModel removes it after the base cleanup. Each
 * handler turns the command's Sender into the view model with an as cast and calls the matching
 * virtual method, so a missing or foreign Sender arrives as null. The base hook bodies are empty.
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
    public class PublicPlaceDetailInfoControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<PublicPlaceDetailInfoViewModel> _PublicPlaceDetailInfoViewModelManager;

        /// <summary>
        /// Injected under the key "PublicPlaceDetailInfo". While it is null, the enumerable and
        /// both manager calls throw NullReferenceException.
        /// </summary>
        [Inject("PublicPlaceDetailInfo")]
        public IViewModelManager<PublicPlaceDetailInfoViewModel> PublicPlaceDetailInfoViewModelManager
        {
            get
            {
                return _PublicPlaceDetailInfoViewModelManager;
            }
            set
            {
                _PublicPlaceDetailInfoViewModelManager = value;
            }
        }

        public IEnumerable<PublicPlaceDetailInfoViewModel> PublicPlaceDetailInfoViewModels
        {
            get
            {
                return PublicPlaceDetailInfoViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException if a model of another type reaches this controller.
            InitializePublicPlaceDetailInfo(((PublicPlaceDetailInfoViewModel)(viewModel)));
        }

        public virtual PublicPlaceDetailInfoViewModel CreatePublicPlaceDetailInfo()
        {
            // The model is built through the base Create with a new GUID string as its identifier.
            return ((PublicPlaceDetailInfoViewModel)(Create(Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PublicPlaceDetailInfoViewModel(EventAggregator);
        }

        public virtual void InitializePublicPlaceDetailInfo(PublicPlaceDetailInfoViewModel viewModel)
        {
            // Both command properties must be non-null here, or assigning Action throws before the
            // model is registered.
            viewModel.IdChange.Action = new Action<IdChangeCommand>(IdChangeHandler);
            viewModel.BackBtn.Action = new Action<BackBtnCommand>(BackBtnHandler);
            PublicPlaceDetailInfoViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PublicPlaceDetailInfoViewModelManager.Remove(viewModel);
        }

        public virtual void IdChange(PublicPlaceDetailInfoViewModel viewModel)
        {
        }

        public virtual void BackBtn(PublicPlaceDetailInfoViewModel viewModel)
        {
        }

        public virtual void IdChangeHandler(IdChangeCommand command)
        {
            // The as cast yields null when Sender is unset or of another type. The hook must then
            // cope with a null model.
            IdChange(command.Sender as PublicPlaceDetailInfoViewModel);
        }

        public virtual void BackBtnHandler(BackBtnCommand command)
        {
            BackBtn(command.Sender as PublicPlaceDetailInfoViewModel);
        }

    }
}
