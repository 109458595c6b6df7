/*
 * Base controller for user grade info view models. The container injects a manager, Initialize
 * casts each view model and registers it, and disposal unregisters it. No commands are bound.
 * UserGradeInfoController keeps the last initialized view model and updates its Grade whenever a
 * RefreshUserGradeEvent arrives.
 */
namespace TaldeTec
{
    using UnityEngine;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine.UI;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM.Bindings;
    using uFrame.Attributes;
    using uFrame.MVVM.ViewModels;
    
    
    public class UserGradeInfoControllerBase : Controller
    {
        
        /// <summary>
        /// Backing field for the manager; null until the container sets it.
        /// </summary>
        private IViewModelManager<UserGradeInfoViewModel> _UserGradeInfoViewModelManager;
        
        /// <summary>
        /// Resolved under the name "UserGradeInfo". It must be injected before any view model is
        /// initialized or disposed.
        /// </summary>
        [Inject(@"UserGradeInfo")]
        public IViewModelManager<UserGradeInfoViewModel> UserGradeInfoViewModelManager
        {
            get
            {
                return _UserGradeInfoViewModelManager;
            }
            set
            {
                _UserGradeInfoViewModelManager = value;
            }
        }
        
        public IEnumerable<UserGradeInfoViewModel> UserGradeInfoViewModels
        {
            get
            {
                return UserGradeInfoViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Calls the virtual hook, so the subclass's override records the view model it is
            // given.
            this.InitializeUserGradeInfo(((UserGradeInfoViewModel)(viewModel)));
        }
        
        /// <summary>
        /// A new GUID string per call is passed as the identifier.
        /// </summary>
        public virtual UserGradeInfoViewModel CreateUserGradeInfo()
        {
            return ((UserGradeInfoViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // The view model is created on this controller's event aggregator.
            return new UserGradeInfoViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeUserGradeInfo(UserGradeInfoViewModel viewModel)
        {
            // Registration is the only step here. Overrides call this base method to keep the view
            // model listed.
            this.UserGradeInfoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removes the view model after base disposal, so it is no longer enumerated.
            this.UserGradeInfoViewModelManager.Remove(viewModel);
        }
    }
}
