/*
 * Command type holding one integer Argument, which stays 0 until a caller sets it.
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
	public class SetCheckCommand : uFrame.MVVM.ViewModels.ViewModelCommand
	{
		
		
		private int _Argument;
		
		public int Argument
		{
			get { return _Argument; }
			set { _Argument = value;}
		}
	}
}
