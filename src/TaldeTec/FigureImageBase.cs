/*
 * View component with GetFigure helpers for the FigureGuiViewModel bound to its view. The
 * parameterless helper builds a new GetFigureCommand with Sender set. The other helper takes the
 * caller's command, overwrites its Sender, then pushes it into the same signal.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class FigureImageBase : uFrame.MVVM.Views.ViewComponent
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
            command.Sender = FigureGui;
            FigureGui.GetFigure.OnNext(command);
                    
        }
                 
    }
}
