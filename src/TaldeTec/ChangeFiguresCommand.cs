/*
 * Command object for a figure change request, carrying one integer Argument that
 * KnapsackFigureBase sets when it pushes the command through the ChangeFigures signal.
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
	public class ChangeFiguresCommand : uFrame.MVVM.ViewModels.ViewModelCommand
	{
		
		
		private int _Argument;
		
		public int Argument
		{
			get { return _Argument; }
			set { _Argument = value;}
		}
	}
}
