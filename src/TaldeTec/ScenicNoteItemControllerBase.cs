/*
 * Tracks ScenicNoteItemViewModel instances in an injected manager and routes each instance's Like
 * command to this controller. On Initialize, base initialization runs, then the Like command's
 * action is pointed at LikeHandler and the view model is added to the manager. LikeHandler passes
 * the command's sender to Like, which does nothing here and is the place to add behaviour.
 * CreateScenicNoteItem and CreateEmpty produce new instances, and DisposingViewModel removes them
 * from the manager.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;
using TaldeTec;
namespace TaldeTec
{
    public class ScenicNoteItemControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<ScenicNoteItemViewModel> _ScenicNoteItemViewModelManager;
        
        /// <summary>
        /// Resolved by name ("ScenicNoteItem") and assigned through this setter.
        /// </summary>
        [uFrame.IOC.Inject("ScenicNoteItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ScenicNoteItemViewModel> ScenicNoteItemViewModelManager
        {
            get
            {
                return this._ScenicNoteItemViewModelManager;
            }
            set
            {
                this._ScenicNoteItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reflects the manager's current contents and throws NullReferenceException before
        /// injection.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ScenicNoteItemViewModel> ScenicNoteItemViewModels
        {
            get
            {
                return this.ScenicNoteItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }

        public virtual void InitializeScenicNoteItem(ScenicNoteItemViewModel viewModel)
        {
            // The action is set before Add, so any view model already in the manager has its Like
            // action in place.
            viewModel.Like.Action = this.LikeHandler;
            this.ScenicNoteItemViewModelManager.Add(viewModel);
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A view model of another type fails this cast with InvalidCastException.
            this.InitializeScenicNoteItem(((ScenicNoteItemViewModel)(viewModel)));
        }
        
        public virtual ScenicNoteItemViewModel CreateScenicNoteItem()
        {
            // Each instance is requested under a new GUID string.
            var viewModel = ((ScenicNoteItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ScenicNoteItemViewModel(this.EventAggregator);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The removal uses the non-generic manager interface because the parameter is the base
            // ViewModel type.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.ScenicNoteItemViewModelManager)).Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hook for the Like command. It receives null when the command's sender is not a
        /// ScenicNoteItemViewModel.
        /// </summary>
        public virtual void Like(ScenicNoteItemViewModel viewModel)
        {
        }
        
        public virtual void LikeHandler(LikeCommand command)
        {
            // The `as` cast turns a sender of another type into null instead of throwing.
            this.Like(command.Sender as ScenicNoteItemViewModel);
        }
    }
}
