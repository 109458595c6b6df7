/*
 * Routes the GetChangeItems and GetRecords commands of each MyGradeGuiViewModel to overridable
 * methods. A view model enters through Initialize, which casts it and calls InitializeMyGradeGui.
 * That method binds both command actions and registers the view model with the injected manager,
 * while DisposingViewModel unregisters it. Both command handlers only cast the sender and forward
 * it, leaving the empty virtuals for a subclass to fill in.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec {
	public class MyGradeGuiControllerBase : Controller {
	
		private uFrame.MVVM.ViewModels.IViewModelManager<MyGradeGuiViewModel> _MyGradeGuiViewModelManager;
		
		[Inject("MyGradeGui")]
		public uFrame.MVVM.ViewModels.IViewModelManager<MyGradeGuiViewModel> MyGradeGuiViewModelManager {
			get { return this._MyGradeGuiViewModelManager; }
			set { this._MyGradeGuiViewModelManager = value; }
		}
		
		public IEnumerable<MyGradeGuiViewModel> MyGradeGuiViewModels {
			get {
				return MyGradeGuiViewModelManager.ViewModels;
			}
		}
		
		/// <summary>
		/// Set all event handlers here
		/// </summary>
		public override void Setup() {
			base.Setup();
		}
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			this.InitializeMyGradeGui(((MyGradeGuiViewModel)(viewModel)));
		}
		
		public virtual MyGradeGuiViewModel CreateMyGradeGui() {
			return ((MyGradeGuiViewModel)(this.Create(Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			// Builds the view model from the controller's EventAggregator alone, unlike
			// CreateMyGradeGui, which goes through Create with a GUID identifier.
			return new MyGradeGuiViewModel(EventAggregator);
		}
		
		public virtual void InitializeMyGradeGui(MyGradeGuiViewModel viewModel) {
			viewModel.GetChangeItems.Action = this.GetChangeItemsHandler;
			viewModel.GetRecords.Action = this.GetRecordsHandler;
			// Because registration comes last, the view model appears in MyGradeGuiViewModels only
			// once both commands are bound.
			this.MyGradeGuiViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			this.MyGradeGuiViewModelManager.Remove(viewModel);
		}
		
		public virtual void GetChangeItems(MyGradeGuiViewModel viewModel) {
		}
		
		public virtual void GetRecords(MyGradeGuiViewModel viewModel) {
		}
		
		public virtual void GetChangeItemsHandler(GetChangeItemsCommand command) {
			this.GetChangeItems((command.Sender as MyGradeGuiViewModel));
		}
		
		public virtual void GetRecordsHandler(GetRecordsCommand command) {
			this.GetRecords((command.Sender as MyGradeGuiViewModel));
		}
	}
}
