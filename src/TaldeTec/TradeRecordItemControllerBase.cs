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
	/// Base controller that keeps every TradeRecordItemViewModel in the injected "TradeRecordItem"
	/// manager from creation until disposal.
	/// </summary>
	public class TradeRecordItemControllerBase : Controller
	{
		
		private IViewModelManager<TradeRecordItemViewModel> _TradeRecordItemViewModelManager;
		
        /// <summary>
		/// This property manages the instances of the TradeRecordItemViewModel
		/// </summary>
        [Inject("TradeRecordItem")]
		public IViewModelManager<TradeRecordItemViewModel> TradeRecordItemViewModelManager
		{
			get { return _TradeRecordItemViewModelManager; }
			set { _TradeRecordItemViewModelManager = value; }
		}

		public IEnumerable<TradeRecordItemViewModel> TradeRecordItemViewModels
		{
			get { return TradeRecordItemViewModelManager.ViewModels; }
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
			// The cast assumes only TradeRecordItemViewModel instances reach this controller; any
			// other type throws InvalidCastException.
			InitializeTradeRecordItem((TradeRecordItemViewModel)viewModel);
		}
		
		/// <summary>
		/// Creates an instance of TradeRecordItemViewModel
		/// </summary>
		public virtual TradeRecordItemViewModel CreateTradeRecordItem()
		{
			// A new GUID per call means every record row is a separate instance with its own
			// identifier.
			return (TradeRecordItemViewModel)Create(System.Guid.NewGuid().ToString());
		}
		
		/// <summary>
		/// Creates an empty view model... This could be used in logic specific scenarios like drag and drop operations
		/// </summary>
		/// <returns>Returns an empty view model</returns>
		public override ViewModel CreateEmpty()
		{
			return new TradeRecordItemViewModel(EventAggregator);
		}

        /// <summary>
        /// This method is called when a new instance of TradeRecordItemViewModel has been created
        /// </summary>
        /// <param name="viewModel">The instance of the TradeRecordItemViewModel</param>
		public virtual void InitializeTradeRecordItem(TradeRecordItemViewModel viewModel)
		{
			// Rows are registered on initialize; one made only through CreateEmpty is not listed
			// in TradeRecordItemViewModels.
			TradeRecordItemViewModelManager.Add((TradeRecordItemViewModel)viewModel);
		}

		/// <summary>
		/// This method is called between the time a ViewModel is marked for deletion and when it is actually
		///  deleted.  This is the last chance to perform any actions on the ViewModel before it is deleted
		/// </summary>
		/// <param name="viewModel">The instance of the ViewModel that was marked for deletion.</param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Removing on disposal stops TradeRecordItemViewModels from yielding disposed rows.
			TradeRecordItemViewModelManager.Remove(viewModel);
		}
    }
}
