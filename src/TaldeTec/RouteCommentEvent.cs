/*
 * Derived type with no members. It reuses the Comments list and the virtual Serialize and
 * Deserialize of RouteCommentEventBase as they are.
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
    public class RouteCommentEvent : RouteCommentEventBase {
    }
}
