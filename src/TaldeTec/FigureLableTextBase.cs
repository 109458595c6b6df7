/*
 * View component whose helpers push GetFigureCommand objects into GetFigure on the
 * FigureGuiViewModel cast from View.ViewModelObject. A view model of another type makes the cast
 * throw InvalidCastException.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class FigureLableTextBase : uFrame.MVVM.Views.ViewComponent
    {
        public virtual FigureGuiViewModel FigureGui
        {
            get
            {
                return (FigureGuiViewModel)View.ViewModelObject;
            }

        }

        public  virtual void ExecuteGetFigure()
        {
            FigureGui.GetFigure.OnNext(new GetFigureCommand()
            {
                Sender = this.FigureGui,
            });
        }


        public  virtual void ExecuteGetFigure(GetFigureCommand command)
        {
            // Any Sender the caller set is replaced before the command is sent.
            command.Sender = FigureGui;
            FigureGui.GetFigure.OnNext(command);
        }


    }
}
