/*
 * Label view component whose SetLable copies the given string into LableText unchanged.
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
    public class FigureLableText : FigureLableTextBase
    {
        public Text LableText;

        public void SetLable(string str) {
            LableText.text = str;
        }
    }
}
