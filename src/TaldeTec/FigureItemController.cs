/*
 * Handles a figure item's SetCheck by asking the figure service to mark the figure checked. On
 * success it updates the view model and the service's figure object, then requests a view refresh.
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
namespace TaldeTec
{
    public class FigureItemController : FigureItemControllerBase {
        [uFrame.IOC.Inject]
        public FigureService FigureService {
            get;
            set;
        }
        public override async void SetCheck(FigureItemViewModel viewModel, int arg) {
            base.SetCheck(viewModel, arg);
            var result = await this.FigureService.SetFigureCheck(viewModel.FigureId);
            // On a false result nothing changes, so the item stays unchecked in the view.
            if (result) {
                viewModel.IsCheck = true;
                var figure = await this.FigureService.GetFigure(viewModel.FigureId, false);
                figure.IsCheck = true;
                viewModel.IsCheck = true;
                viewModel.RefreshView = true;
            }
        }
    }
}
