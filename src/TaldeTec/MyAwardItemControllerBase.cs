using System;
using System.Collections;
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
namespace TaldeTec
{
	/// <summary>
	/// Base controller that keeps every MyAwardItemViewModel in the injected "MyAwardItem" manager
	/// from creation until disposal.
	/// </summary>
	public class MyAwardItemControllerBase : Controller
	{
		
		private IViewModelManager<MyAwardItemViewModel> _MyAwardItemViewModelManager;
		
        /// <summary>
		/// This property manages the instances of the MyAwardItemViewModel
		/// </summary>
        [Inject("MyAwardItem")]
		public IViewModelManager<MyAwardItemViewModel> MyAwardItemViewModelManager
		{
			get { return _MyAwardItemViewModelManager; }
			set { _MyAwardItemViewModelManager = value; }
		}

		public IEnumerable<MyAwardItemViewModel> MyAwardItemViewModels
		{
			get { return MyAwardItemViewModelManager.ViewModels; }
		}
		public override void Setup()
		{
			base.Setup();
			
		}
		
		/// <summary>
		/// This 'override' method is called when a specific instance of a ViewModel type is created.
		/// </summary>
		/// <param name="viewModel">The instance of the ViewModel that was created.</param>
        public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The cast assumes only MyAwardItemViewModel instances reach this controller; any
			// other type throws InvalidCastException.
			InitializeMyAwardItem((MyAwardItemViewModel)viewModel);
		}
		
		/// <summary>
		/// Creates an instance of MyAwardItemViewModel
		/// </summary>
		public virtual MyAwardItemViewModel CreateMyAwardItem()
		{
			// A new GUID per call gives each item its own identifier, so repeated calls never
			// return a shared instance.
			return (MyAwardItemViewModel)Create(System.Guid.NewGuid().ToString());
		}
		
		/// <summary>
		/// Creates an empty view model... This could be used in logic specific scenarios like drag and drop operations
		/// </summary>
		/// <returns>Returns an empty view model</returns>
		public override ViewModel CreateEmpty()
		{
			return new MyAwardItemViewModel(EventAggregator);
		}

        /// <summary>
        /// This method is called when a new instance of MyAwardItemViewModel has been created
        /// </summary>
        /// <param name="viewModel">The instance of the MyAwardItemViewModel</param>
		public virtual void InitializeMyAwardItem(MyAwardItemViewModel viewModel)
		{
			// Items are registered on initialize; an instance from CreateEmpty stays out of
			// MyAwardItemViewModels until it is initialized.
			MyAwardItemViewModelManager.Add((MyAwardItemViewModel)viewModel);
		}

		/// <summary>
		/// This method is called between the time a ViewModel is marked for deletion and when it is actually
		///  deleted.  This is the last chance to perform any actions on the ViewModel before it is deleted
		/// </summary>
		/// <param name="viewModel">The instance of the ViewModel that was marked for deletion.</param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Removing on disposal stops MyAwardItemViewModels from yielding disposed items.
			MyAwardItemViewModelManager.Remove(viewModel);
		}
    }
}
