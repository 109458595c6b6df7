/*
 * Knapsack figure view component that adds nothing to KnapsackFigureBase's command helpers.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class KnapsackFigure : KnapsackFigureBase
    {
        

    }
}
