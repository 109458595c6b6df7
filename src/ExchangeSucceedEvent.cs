/*
 * Declares an empty class with no fields or methods, so its type is all it carries.
 */
using FensaBex.Common;
using FensaBex.Common.Delegates;
using TaldeTec;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class ExchangeSucceedEvent
{
    
}
