/*
 * Figure card view component that adds nothing to FigureCardBase's knapsack command helpers.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class FigureCard : FigureCardBase
    {
        

    }
}
