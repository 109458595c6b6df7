/*
 * Command sent through GetKnapsacks signals. Its one integer Argument is filled by
 * KnapsackFigureBase and left at 0 by FigureCardBase.
 */
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.Actions;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Models;
using uFrame.MVVM.ViewModels;
using UniRx;

namespace TaldeTec
{
	public class GetKnapsacksCommand : uFrame.MVVM.ViewModels.ViewModelCommand
	{
		
		
		private int _Argument;
		
		public int Argument
		{
			get { return _Argument; }
			set { _Argument = value;}
		}
	}
}
