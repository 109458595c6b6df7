using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Serialization;
using UnityEngine;
using uFrame.Json;

namespace TaldeTec
{
    /// <summary>
    /// Adds nothing to FreshExploreEventBase; derived events are published under this type.
    /// </summary>
    public class FreshExploreEvent : FreshExploreEventBase
    {
        
    }
}
