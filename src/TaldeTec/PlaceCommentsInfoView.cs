/*
 * A comments view for a place that fetches place data whenever PlaceId changes and caps the
 * comment text at 100 characters, trimming longer text and publishing a hint.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using Newtonsoft.Json.Converters;
using TaldeTec.SimpleClasses;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
namespace TaldeTec
{
    public class PlaceCommentsInfoView : PlaceCommentsInfoViewBase
    {
        private PlaceCommentsInfoViewModel viewModel;
        private PlaceService PlaceService;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            viewModel = model as PlaceCommentsInfoViewModel;
            // The PlaceService is resolved from the kernel container once, at view model
            // initialization, and reused by InitDataAsync.
            this.PlaceService = uFrame.Kernel.uFrameKernel.Container.Resolve<PlaceService>();
        }
        public override void Bind()
        {
            // Call the base bind method to bind any sub-views
            base.Bind();
        }
        public override void PlaceIdChanged(int arg1)
        {
            base.PlaceIdChanged(arg1);
            ExecutePlaceIdChange();
            InitDataAsync(arg1);
        }
        public override void CommentChanged(string arg1)
        {
            base.CommentChanged(arg1);
            if (arg1.Length <=100)
            {
                return;
            }

            // For example, a 130-character comment is cut to its first 100 characters; text of 100
            // or fewer characters returns above untouched.
            viewModel.Comment = arg1.Substring(0, 100);
            this.Publish(new ShowHintCommand("评论字数最多100个字"));
        }
        
        private async void InitDataAsync(int PlaceId)
        {
            // Because this is async void, PlaceIdChanged returns before this request finishes.
            await this.PlaceService.GetPlacesByPlaceId(PlaceId, false);
        }
    }
}
