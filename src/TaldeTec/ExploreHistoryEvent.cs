/*
 * Defines a request that carries one explore id and a response that carries one ExploreHistoryDto.
 * The two types share no code and do no serialization themselves; they only hold what the sender
 * assigns.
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
    public class ExploreHistoryEvent_Send {
        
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
    public class ExploreHistoryEvent_Receive {
        
        /// <summary>
        /// Null until assigned, and nothing in this type fills it, so a handler that reads
        /// HistoryItem early gets null.
        /// </summary>
        private ExploreHistoryDto historyItem;
        
        public ExploreHistoryDto HistoryItem {
            get {
                return historyItem;
            }
            set {
                historyItem = value;
            }
        }
    }
}
