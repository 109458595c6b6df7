/*
 * Fills the figure detail view model from FigureService.GetFigure, which can serve a cached copy
 * without making a request.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class ShowFigureGuiController : ShowFigureGuiControllerBase
    {
        [uFrame.IOC.Inject] public FigureService FigureService { get; set; }

        public override async void GetFigure(ShowFigureGuiViewModel viewModel, int figureId)
        {
            base.GetFigure(viewModel, figureId);
            // isNew is left false, so a figure that is already cached is shown without being
            // refreshed.
            var figureDto = await FigureService.GetFigure(figureId);

            // If no figure is found, the view model keeps whatever it held before.
            if (figureDto == null) return;
            #region 显示数据

            // Uses the requested id rather than figureDto.Id.
            viewModel.FigureId = figureId;

            viewModel.Name = figureDto.Name;

            viewModel.Introduce = figureDto.Introduce;
            viewModel.IconName = figureDto.DetailImage;
            viewModel.SmallIcon = figureDto.FigurePicture;
            viewModel.Brief = figureDto.Brief;
            viewModel.ShareDatePos = figureDto.ShareImageDatePos;
            viewModel.ShareImage = figureDto.ShareImage;
            viewModel.FigureType = (int) figureDto.FigureType;

            #endregion
        }
    }
}
