/*
 * Shows a route's details. Each path id change asks the view model to refresh. Comment rows are
 * cloned from a template and tracked so they can all be hidden at once. Icon and intro text
 * changes go to their own controls.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.Animation;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine.Serialization;
using UniRx;


namespace TaldeTec
{
    public partial class RouteDetailView : RouteDetailViewBase
    {
        /// <summary>
        /// Typed model cached at initialization and used to trigger refreshes.
        /// </summary>
        private RouteDetailViewModel _routeDetailViewModel;
        /// <summary>
        /// Every comment view this view has created. CommentsRemoved hides a view but leaves it in
        /// this list.
        /// </summary>
        private List<ViewBase> _curItems = new List<ViewBase>();
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
           _routeDetailViewModel = model as RouteDetailViewModel;
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void PathIdChanged(int pathId)
        {
            base.PathIdChanged(pathId);
            // A refresh runs on every path id change.
            _routeDetailViewModel.ExecuteRefresh();

        }
        
   public override ViewBase CommentsCreateView(ViewModel viewModel)
   {
       // Clones the DrawCommentItem template for the new comment model. The clone is then
       // activated explicitly.
       var result = InstantiateView(this.DrawCommentItem.gameObject, viewModel);
       result.gameObject.SetActive(true);
       _curItems.Add(result);
       return result;
   }

   public override void CommentsRemoved(ViewBase view)
   {
       base.CommentsRemoved(view);
       // Removed rows are hidden, not destroyed.
       view.gameObject.SetActive(false);

   }

   public  void RemoveCommentItem()
   {
       // Hides every tracked row, including rows already removed, and leaves the list unchanged.
       foreach (var o in _curItems)
       {
           o.gameObject.SetActive(false);
       }
   }
          
        public override void IconChanged(Texture2D arg1)
        {
            base.IconChanged(arg1);
            this.RouteIntroIcon.SetIamge(arg1);
        }

        public override void IntroShowChanged(string arg1)
        {
            base.IntroShowChanged(arg1);
            this.ShowTextCtr.SetIntro(arg1);
        }
    }

}
