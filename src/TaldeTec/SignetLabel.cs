/*
 * Empty view component bound through its base to a MainPagePlaceItemViewModel.
 */
using TaldeTec.SimpleClasses;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace TaldeTec
{
    public class SignetLabel : SignetLabelBase
    {
    }
}
