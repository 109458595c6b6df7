/*
 * Hint view component whose ShowHintName sets its Text to a fixed prefix followed by the given
 * name.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class FigureHintText : FigureHintTextBase
    {
        public Text _hintText;
        public void ShowHintName(string name) {
            _hintText.text = "获得图鉴"+name;
        }
    }
}
