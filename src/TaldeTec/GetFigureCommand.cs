/*
 * Command sent through the GetFigure signal, with one integer Argument that stays 0 unless a
 * caller sets it.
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
	public class GetFigureCommand : uFrame.MVVM.ViewModels.ViewModelCommand
	{
		
		
		private int _Argument;
		
		public int Argument
		{
			get { return _Argument; }
			set { _Argument = value;}
		}
	}
}
