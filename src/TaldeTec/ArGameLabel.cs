/*
 * Empty view component for a popup label, bound through its base to a MainPagePlaceItemViewModel.
 */
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TaldeTec.SimpleClasses;

namespace TaldeTec
{
    public class ArGameLabel : ArGameLabelBase
    {
    }
}
