/*
 * Holds a list of CommentItemViewModel objects and implements IJSonSerializable. Serialize emits
 * the text of an empty JSONClass, and Deserialize leaves Comments and every other state untouched,
 * so the list never appears in the JSON form.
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
    public class RouteCommentEventBase : IJSonSerializable {
        
        /// <summary>
        /// Null until assigned. The property stores and returns the same list instance the caller
        /// passed in.
        /// </summary>
        private System.Collections.Generic.List<CommentItemViewModel> _Comments;
        
        public System.Collections.Generic.List<CommentItemViewModel> Comments {
            get {
                return _Comments;
            }
            set {
                _Comments = value;
            }
        }
        
        public virtual string Serialize() {
            return new JSONClass().ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
