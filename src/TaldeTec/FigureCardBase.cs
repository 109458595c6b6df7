/*
 * View component that sends GetKnapsacks commands to the PathKnapsacksViewModel bound to its view.
 * Each call gets that view model by casting View.ViewModelObject, so the view must already be
 * bound to a PathKnapsacksViewModel.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class FigureCardBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public virtual PathKnapsacksViewModel PathKnapsacks
        {
			
            get
            {
				
                return (PathKnapsacksViewModel)View.ViewModelObject;
            }

        }
                
        
        public  virtual void ExecuteGetKnapsacks()
        {
            PathKnapsacks.GetKnapsacks.OnNext(new GetKnapsacksCommand()
            {
                Sender = this.PathKnapsacks,
            });
                    
        }
                 
        
        public  virtual void ExecuteGetKnapsacks(GetKnapsacksCommand command)
        {
            // Overwrites any Sender the caller set, so the command always names this component's
            // view model.
            command.Sender = PathKnapsacks;
            PathKnapsacks.GetKnapsacks.OnNext(command);
                    
        }
                 
    }
}
