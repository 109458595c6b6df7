/*
 * Routes the five commands of the comments panel to overridable methods. When Initialize is
 * called, InitializePlaceCommentsInfo sets each command's Action to a handler and then registers
 * the model with the injected manager. Each handler recovers the view model from the command's
 * Sender with an as cast and calls the matching virtual method, whose base body is empty.
 * DisposingViewModel removes the model from the manager after the base cleanup.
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
    public class PlaceCommentsInfoControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<PlaceCommentsInfoViewModel> _PlaceCommentsInfoViewModelManager;

        /// <summary>
        /// Injected under the key "PlaceCommentsInfo". While it is null, the enumerable and both
        /// manager calls throw NullReferenceException.
        /// </summary>
        [Inject("PlaceCommentsInfo")]
        public IViewModelManager<PlaceCommentsInfoViewModel> PlaceCommentsInfoViewModelManager
        {
            get
            {
                return _PlaceCommentsInfoViewModelManager;
            }
            set
            {
                _PlaceCommentsInfoViewModelManager = value;
            }
        }

        public IEnumerable<PlaceCommentsInfoViewModel> PlaceCommentsInfoViewModels
        {
            get
            {
                return PlaceCommentsInfoViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException if a model of another type is passed in.
            InitializePlaceCommentsInfo(((PlaceCommentsInfoViewModel)(viewModel)));
        }

        public virtual PlaceCommentsInfoViewModel CreatePlaceCommentsInfo()
        {
            // The model is built through the base Create with a new GUID string as its identifier.
            return ((PlaceCommentsInfoViewModel)(Create(Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PlaceCommentsInfoViewModel(EventAggregator);
        }

        public virtual void InitializePlaceCommentsInfo(PlaceCommentsInfoViewModel viewModel)
        {
            // All five command properties must be non-null here, or assigning Action throws. The
            // manager Add comes last, so a throw leaves the model unregistered.
            viewModel.SendPlaceComment.Action = new Action<SendPlaceCommentCommand>(SendPlaceCommentHandler);
            viewModel.LikeBtn.Action = new Action<LikeBtnCommand>(LikeBtnHandler);
            viewModel.PlaceIdChange.Action = new Action<PlaceIdChangeCommand>(PlaceIdChangeHandler);
            viewModel.Commands.Action = new Action<CommandsCommand>(CommandsHandler);
            viewModel.PosBtn.Action = new Action<PosBtnCommand>(PosBtnHandler);
            PlaceCommentsInfoViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PlaceCommentsInfoViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Empty hooks for subclasses. Each one receives the view model taken from the command's
        /// Sender.
        /// </summary>
        public virtual void SendPlaceComment(PlaceCommentsInfoViewModel viewModel)
        {
        }

        public virtual void LikeBtn(PlaceCommentsInfoViewModel viewModel)
        {
        }

        public virtual void PlaceIdChange(PlaceCommentsInfoViewModel viewModel)
        {
        }

        public virtual void Commands(PlaceCommentsInfoViewModel viewModel)
        {
        }

        public virtual void PosBtn(PlaceCommentsInfoViewModel viewModel)
        {
        }

        /// <summary>
        /// If Sender is null or of another type, the as cast yields null and the hook receives
        /// null. All five handlers share this rule.
        /// </summary>
        public virtual void SendPlaceCommentHandler(SendPlaceCommentCommand command)
        {
            SendPlaceComment(command.Sender as PlaceCommentsInfoViewModel);
        }

        public virtual void LikeBtnHandler(LikeBtnCommand command)
        {
            LikeBtn(command.Sender as PlaceCommentsInfoViewModel);
        }

        public virtual void PlaceIdChangeHandler(PlaceIdChangeCommand command)
        {
            PlaceIdChange(command.Sender as PlaceCommentsInfoViewModel);
        }

        public virtual void CommandsHandler(CommandsCommand command)
        {
            Commands(command.Sender as PlaceCommentsInfoViewModel);
        }

        public virtual void PosBtnHandler(PosBtnCommand command)
        {
            PosBtn(command.Sender as PlaceCommentsInfoViewModel);
        }

    }
}
