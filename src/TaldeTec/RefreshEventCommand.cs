/*
 * Argument-free command carried by the ExploreEventMain view model's RefreshEvent signal; it adds
 * nothing to ViewModelCommand.
 */
namespace TaldeTec
{
    using UnityEngine;
    using UniRx;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.ECS;
    using uFrame.ECS.Views;
    using Invert.uFrame.ECS;
    public class RefreshEventCommand : ViewModelCommand {
    }
}
