/*
 * Registers ScenicNoteViewModel instances with a manager supplied by the IOC container, so the
 * current set can be enumerated. Initialize adds each view model once base initialization is done,
 * and DisposingViewModel removes it after base disposal. CreateScenicNote asks the base controller
 * for a new instance identified by a GUID string. CreateEmpty builds the unconfigured instance on
 * this controller's event aggregator. Calling any of these before injection dereferences a null
 * manager.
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
    public class ScenicNoteControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<ScenicNoteViewModel> _ScenicNoteViewModelManager;
        
        /// <summary>
        /// The container fills this using the name "ScenicNote".
        /// </summary>
        [uFrame.IOC.Inject("ScenicNote")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ScenicNoteViewModel> ScenicNoteViewModelManager
        {
            get
            {
                return this._ScenicNoteViewModelManager;
            }
            set
            {
                this._ScenicNoteViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Returns the manager's collection directly; it throws NullReferenceException without an
        /// injected manager.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ScenicNoteViewModel> ScenicNoteViewModels
        {
            get
            {
                return this.ScenicNoteViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }

        public virtual void InitializeScenicNote(ScenicNoteViewModel viewModel)
        {
            this.ScenicNoteViewModelManager.Add(viewModel);
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast raises InvalidCastException for any other view model type.
            this.InitializeScenicNote(((ScenicNoteViewModel)(viewModel)));
        }
        
        public virtual ScenicNoteViewModel CreateScenicNote()
        {
            // A newly generated GUID string is the identifier for each created view model.
            var viewModel = ((ScenicNoteViewModel)(this.Create(System.Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ScenicNoteViewModel(this.EventAggregator);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The removal goes through the non-generic interface because the parameter is the base
            // ViewModel type.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.ScenicNoteViewModelManager)).Remove(viewModel);
        }
    }
}
