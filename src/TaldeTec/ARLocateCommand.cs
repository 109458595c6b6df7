/*
 * Defines the command type for the Mainpage ARLocate command; it adds no members, and
 * MainpageControllerBase's ARLocateHandler reads only its Sender.
 */
using uFrame.Conditions;
using uFrame.Payloads;
using uFrame.Systems.ServiceAggregation.Messages;
using UniRx;
using uFrame.Kernel;
using uFrame.Systems.ServiceAggregation;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.Json;
using uFrame.Serialization.Serializers;
using uFrame.MVVM.ViewModels;


namespace TaldeTec
{
    /// <summary>
    /// Empty subclass, so the command's type alone selects the handler that MainpageControllerBase
    /// binds.
    /// </summary>
    public class ARLocateCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
		 



    }
}
