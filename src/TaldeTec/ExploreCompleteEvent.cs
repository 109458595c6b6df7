/*
 * Pairs a request type that holds an explore id and a route id with an empty response type. Both
 * are passive holders with no logic, so each id stays 0 until a sender assigns it.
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
    // 请求
    public class ExploreCompleteEvent_Send {
        
        private int exploreId;
        
        private int routeId;
        
        public int ExploreId {
            get {
                return exploreId;
            }
            set {
                exploreId = value;
            }
        }
        
        /// <summary>
        /// The setter does not check RouteId against ExploreId, so any combination is accepted,
        /// including 0 for either.
        /// </summary>
        public int RouteId {
            get {
                return routeId;
            }
            set {
                routeId = value;
            }
        }
    }
    
    // 响应
    public class RreshMapPointInfoEvent_Receive {
    }
}
