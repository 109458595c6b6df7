/*
 * Concrete ExploreEventMain view that keeps a typed reference to its view model. Each time
 * FreshView changes, it pushes its serialized route and explore ids into the view model and fires
 * the refresh command.
 */
using uFrame.Attributes;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Serialization;
using uFrame.ECS;
using uFrame.IOC;
using uFrame.ECS.Views;
using Invert.uFrame.ECS;
using UnityEngine.EventSystems;
namespace TaldeTec
{
    public class ExploreEventMainView : ExploreEventMainViewBase {
        private ExploreEventMainViewModel _vm;
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // FreshViewChanged relies on this reference.
            this._vm = (model as ExploreEventMainViewModel);
        }
        public override void Bind() {
            base.Bind();
        }
        public override void FreshViewChanged(string arg1) {
            base.FreshViewChanged(arg1);
            // Copies the field values as they stand at this moment, then raises RefreshEvent with
            // the view model as sender.
            this._vm.ExploreId = this._ExploreId;
            this._vm.RouteId = this._RouteId;
            this.ExecuteRefreshEvent();
        }
    }
}
