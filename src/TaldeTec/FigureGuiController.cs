/*
 * Controller for the figure GUI. On GetFigure it copies the figure service's current figure into
 * the view model and publishes the figure's type. On a ClickFigureRelationEvent it asks the
 * service whether that relation is already acquired and, if not, publishes a request to show the
 * relation for the clicked explore id. InitializeFigureGui remembers the latest view model, and
 * GetFigure does nothing until one has been initialized.
 */
using System;
using uFrame.Attributes;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM;
using uFrame.Kernel.Serialization;
using UnityEngine.SceneManagement;
using uFrame.MVVM.ViewModels;
using uFrame.ECS;
using Invert.uFrame.ECS;
using uFrame.IOC;
using Invert.uFrame.Editor;
using UniRx;
using UnityEngine.UI;
namespace TaldeTec
{
    public class FigureGuiController : FigureGuiControllerBase {
        private FigureGuiViewModel _figureGuiViewModel;
        [uFrame.IOC.Inject]
        public FigureService FigureService {
            get;
            set;
        }
        [uFrame.IOC.Inject]
        public ImageCacheService ImageCacheService {
            get;
            set;
        }
        public override void Setup() {
            base.Setup();
            // The subscription is made once per controller setup, and each event starts its own
            // asynchronous check.
            this.OnEvent<ClickFigureRelationEvent>().Subscribe(this.ClickFigureRelation);
        }
        public override void InitializeFigureGui(FigureGuiViewModel viewModel) {
            base.InitializeFigureGui(viewModel);
            this._figureGuiViewModel = viewModel;
        }
        public override void GetFigure(FigureGuiViewModel viewModel) {
            base.GetFigure(viewModel);
            if ((this._figureGuiViewModel == null)) {
                return;
            }
            var curFigure = this.FigureService.CurrentFigure;
            // With no current figure, the view model keeps its previous values and no
            // ShowFigureEvent is sent.
            if ((curFigure == null)) {
                return;
            }
            viewModel.FigureType = ((int)(curFigure.FigureType));
            viewModel.FigureLabel = curFigure.FigureLabel;
            viewModel.Introduce = curFigure.Introduce;
            viewModel.Name = curFigure.Name;
            viewModel.FigureId = curFigure.Id;
            this.Publish(new ShowFigureEvent(){
                    _figureType = curFigure.FigureType});
        }
        /// <summary>
        /// Because the method is async void, the publisher does not wait, and any publish happens
        /// only after the service call completes.
        /// </summary>
        private async void ClickFigureRelation(ClickFigureRelationEvent evt) {
            bool result = await this.FigureService.GetIsAcquire(evt.FigureRelationId);
            if (result) {
                Debug.Log("你已经有该图鉴");
            }
            else {
                Debug.Log("你没有该图鉴");
                this.Publish(new ShowFigureRelationEvent(){
                        ExploreId = evt.ExploreId});
            }
        }
    }
}
