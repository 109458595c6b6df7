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
	/// Base controller that keeps every MyAwardViewModel in the injected "MyAward" manager from
	/// creation until disposal.
	/// </summary>
	public class MyAwardControllerBase : Controller
	{
		
		private IViewModelManager<MyAwardViewModel> _MyAwardViewModelManager;
		
        /// <summary>
		/// This property manages the instances of the MyAwardViewModel
		/// </summary>
        [Inject("MyAward")]
		public IViewModelManager<MyAwardViewModel> MyAwardViewModelManager
		{
			get { return _MyAwardViewModelManager; }
			set { _MyAwardViewModelManager = value; }
		}

		public IEnumerable<MyAwardViewModel> MyAwardViewModels
		{
			get { return MyAwardViewModelManager.ViewModels; }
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
			// The cast assumes this controller is only handed MyAwardViewModel instances; any
			// other type throws InvalidCastException here.
			InitializeMyAward((MyAwardViewModel)viewModel);
		}
		
		/// <summary>
		/// Creates an instance of MyAwardViewModel
		/// </summary>
		public virtual MyAwardViewModel CreateMyAward()
		{
			// A fresh GUID is used as the identifier, so each call yields a distinct instance and
			// never reuses an existing one.
			return (MyAwardViewModel)Create(System.Guid.NewGuid().ToString());
		}
		
		/// <summary>
		/// Creates an empty view model... This could be used in logic specific scenarios like drag and drop operations
		/// </summary>
		/// <returns>Returns an empty view model</returns>
		public override ViewModel CreateEmpty()
		{
			return new MyAwardViewModel(EventAggregator);
		}

        /// <summary>
        /// This method is called when a new instance of MyAwardViewModel has been created
        /// </summary>
        /// <param name="viewModel">The instance of the MyAwardViewModel</param>
		public virtual void InitializeMyAward(MyAwardViewModel viewModel)
		{
			// Registration happens on initialize, so MyAwardViewModels lists only instances that
			// went through Initialize, not ones made by CreateEmpty alone.
			MyAwardViewModelManager.Add((MyAwardViewModel)viewModel);
		}

		/// <summary>
		/// This method is called between the time a ViewModel is marked for deletion and when it is actually
		///  deleted.  This is the last chance to perform any actions on the ViewModel before it is deleted
		/// </summary>
		/// <param name="viewModel">The instance of the ViewModel that was marked for deletion.</param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Removing here keeps the manager from holding disposed instances.
			MyAwardViewModelManager.Remove(viewModel);
		}
    }
}
