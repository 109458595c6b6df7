/*
 * Request and response pair: the request names an explore by id, and the response carries a list
 * of ExploreRoleDialogDto entries. Neither type runs logic; each only holds values that its sender
 * sets.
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
    // 请求
    public class ExploreRoleDialogItemsEvent_Send {
        
        private int exploreId;
        
        public int ExploreId {
            get {
                return exploreId;
            }
            set {
                exploreId = value;
            }
        }
    }
    
    // 响应
    public class ExploreRoleDialogItemsEvent_Receive {
        
        /// <summary>
        /// The setter stores the caller's list reference itself, so later changes to that list show
        /// through RoleDialogItems. It is null until set, which is different from an empty list.
        /// </summary>
        private System.Collections.Generic.List<ExploreRoleDialogDto> roleDialogItems;
        
        public System.Collections.Generic.List<ExploreRoleDialogDto> RoleDialogItems {
            get {
                return roleDialogItems;
            }
            set {
                roleDialogItems = value;
            }
        }
    }
}
