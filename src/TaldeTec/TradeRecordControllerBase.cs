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
	/// Base controller that keeps every TradeRecordViewModel in the injected "TradeRecord" manager
	/// from creation until disposal.
	/// </summary>
	public class TradeRecordControllerBase : Controller
	{
		
		private IViewModelManager<TradeRecordViewModel> _TradeRecordViewModelManager;
		
        /// <summary>
		/// This property manages the instances of the TradeRecordViewModel
		/// </summary>
        [Inject("TradeRecord")]
		public IViewModelManager<TradeRecordViewModel> TradeRecordViewModelManager
		{
			get { return _TradeRecordViewModelManager; }
			set { _TradeRecordViewModelManager = value; }
		}

		public IEnumerable<TradeRecordViewModel> TradeRecordViewModels
		{
			get { return TradeRecordViewModelManager.ViewModels; }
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
			// The cast assumes only TradeRecordViewModel instances reach this controller; any
			// other type throws InvalidCastException.
			InitializeTradeRecord((TradeRecordViewModel)viewModel);
		}
		
		/// <summary>
		/// Creates an instance of TradeRecordViewModel
		/// </summary>
		public virtual TradeRecordViewModel CreateTradeRecord()
		{
			// Each call gets a new GUID as its identifier, so instances are never shared between
			// calls.
			return (TradeRecordViewModel)Create(System.Guid.NewGuid().ToString());
		}
		
		/// <summary>
		/// Creates an empty view model... This could be used in logic specific scenarios like drag and drop operations
		/// </summary>
		/// <returns>Returns an empty view model</returns>
		public override ViewModel CreateEmpty()
		{
			return new TradeRecordViewModel(EventAggregator);
		}

        /// <summary>
        /// This method is called when a new instance of TradeRecordViewModel has been created
        /// </summary>
        /// <param name="viewModel">The instance of the TradeRecordViewModel</param>
		public virtual void InitializeTradeRecord(TradeRecordViewModel viewModel)
		{
			// Registration on initialize is what makes an instance appear in
			// TradeRecordViewModels; CreateEmpty alone does not add it.
			TradeRecordViewModelManager.Add((TradeRecordViewModel)viewModel);
		}

		/// <summary>
		/// This method is called between the time a ViewModel is marked for deletion and when it is actually
		///  deleted.  This is the last chance to perform any actions on the ViewModel before it is deleted
		/// </summary>
		/// <param name="viewModel">The instance of the ViewModel that was marked for deletion.</param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Removing on disposal stops TradeRecordViewModels from yielding disposed records.
			TradeRecordViewModelManager.Remove(viewModel);
		}
    }
}
