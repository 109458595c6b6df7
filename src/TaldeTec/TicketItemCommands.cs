/*
 * Declares four empty command types that carry no data. AddLove and RefreshPlaceList publish two
 * of them as bare signals that an action was requested.
 */
namespace TaldeTec
{
    using FensaBex.Common;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    using UniRx;
    using uFrame.Kernel;

    public class GotoDettailCommand : ViewModelCommand
    {
    }
    public class AddLoveCommand : ViewModelCommand
    {
    }
    public class BuyTicketCommand : ViewModelCommand
    {
    }
    public class RefreshPlaceListCommand : ViewModelCommand
    {
    }
}
