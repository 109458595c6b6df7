using System;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// The view of a figure card shown in full; ExecuteGetFigure asks ShowFigureGuiController for a figure.
    /// </summary>
    public class ShowFigureGuiView : ViewBase
    {
        public override Type ViewModelType
        {
            get { return typeof(ShowFigureGuiViewModel); }
        }

        public ShowFigureGuiViewModel ShowFigureGui
        {
            get { return (ShowFigureGuiViewModel)ViewModelObject; }
        }

        public virtual void ExecuteGetFigure(int figureId)
        {
            ShowFigureGui.GetFigure.OnNext(new GetFigureCommand { Sender = ShowFigureGui, Argument = figureId });
        }
    }
}
