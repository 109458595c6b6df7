/*
 * View component that drives two command signals, GetKnapsacks and ChangeFigures, on the
 * KnapsacksViewModel bound to its view. The int overloads build a new command with Sender and
 * Argument set; for example, ExecuteChangeFigures(3) sends a ChangeFiguresCommand whose Argument
 * is 3. The command overloads take the caller's command and overwrite only its Sender.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class KnapsackFigureBase : uFrame.MVVM.Views.ViewComponent
    {
        public virtual KnapsacksViewModel Knapsacks
        {
			
            get
            {
				
                return (KnapsacksViewModel)View.ViewModelObject;
            }

        }
                
        
        public  virtual void ExecuteGetKnapsacks(int arg)
        {
            Knapsacks.GetKnapsacks.OnNext(new GetKnapsacksCommand()
            {
                Sender = this.Knapsacks,
                Argument = arg,
            });
                    
        }
                 
        
        public  virtual void ExecuteChangeFigures(int arg)
        {
            Knapsacks.ChangeFigures.OnNext(new ChangeFiguresCommand()
            {
                Sender = this.Knapsacks,
                Argument = arg,
            });
                    
        }
                 
       
        /// <summary>
        /// Keeps the caller's Argument, so a command passed here without an Argument arrives with
        /// 0.
        /// </summary>
        public  virtual void ExecuteGetKnapsacks(GetKnapsacksCommand command)
        {
            command.Sender = Knapsacks;
            Knapsacks.GetKnapsacks.OnNext(command);
                    
        }
        
       
        public  virtual void ExecuteChangeFigures(ChangeFiguresCommand command)
        {
            command.Sender = Knapsacks;
            Knapsacks.ChangeFigures.OnNext(command);
                    
        }
                 
    }
}
