/*
 * Award click command carrying only the inherited ViewModelCommand members.
 */
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    public class ClickAwardCommand : ViewModelCommand
    {

    }
}
