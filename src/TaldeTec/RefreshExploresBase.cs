/*
 * Holds a list of ExploreItemViewModel objects and implements IJSonSerializable. Serialize returns
 * the text of a new, empty JSONClass, and Deserialize leaves the object untouched. As a result,
 * ExploreItems is not part of the JSON form in either direction.
 */
using System.Collections.Generic;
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
    public class RefreshExploresBase : IJSonSerializable {
        
        /// <summary>
        /// Null until assigned. The setter keeps the caller's list itself rather than a copy.
        /// </summary>
        private System.Collections.Generic.List<ExploreItemViewModel> _ExploreItems;
        
        public System.Collections.Generic.List<ExploreItemViewModel> ExploreItems {
            get {
                return _ExploreItems;
            }
            set {
                _ExploreItems = value;
            }
        }
        
        public virtual string Serialize() {
            return new JSONClass().ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
