/*
 * Declares two empty classes that carry no data or behavior of their own.
 */
using UniRx;
using TaldeTec;
using FensaBex.Common;
using FensaBex.Common.Delegates;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Serialization;


public class RefreshMyAwardsEvent
{
    
}
public class RefreshTradeControllerEvent
{
    
}
