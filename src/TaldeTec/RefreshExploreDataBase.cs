/*
 * Implements IJSonSerializable for a type that holds no data. Serialize returns the text of a
 * freshly built, empty JSONClass, and Deserialize accepts any string and changes nothing. Both
 * methods are virtual, so a subclass can override them.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.Core.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Serialization;
using TaldeTec;
using Assets.Scripts.Generated.Models;
using uFrame.Json;

namespace TaldeTec {
    public class RefreshExploreDataBase : IJSonSerializable {
        
        public virtual string Serialize() {
            return new JSONClass().ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
