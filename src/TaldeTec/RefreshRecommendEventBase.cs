/*
 * Holds a list of RecommendPlaceViewModel objects and implements IJSonSerializable. Serialize
 * returns the text of a new, empty JSONClass without reading RecommendPlace, and Deserialize
 * changes nothing. The list is therefore carried only in memory, not in the JSON text.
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
    public class RefreshRecommendEventBase : IJSonSerializable {
        
        /// <summary>
        /// Null until assigned. The setter stores the caller's list reference directly, so edits
        /// made to that list afterwards are visible here.
        /// </summary>
        private System.Collections.Generic.List<RecommendPlaceViewModel> _RecommendPlace;
        
        public System.Collections.Generic.List<RecommendPlaceViewModel> RecommendPlace {
            get {
                return _RecommendPlace;
            }
            set {
                _RecommendPlace = value;
            }
        }
        
        public virtual string Serialize() {
            return new JSONClass().ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
