/*
 * Data-free IJSonSerializable implementation. Serialize returns the text of an empty JSONClass,
 * and Deserialize ignores whatever string it receives, so serializing and then deserializing
 * changes nothing.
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
    public class RefreshLoveEventBase : IJSonSerializable {
        
        public virtual string Serialize() {
            return new JSONClass().ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
