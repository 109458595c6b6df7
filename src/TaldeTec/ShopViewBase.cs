/*
 * Shop view base that declares ShopViewModel as its view model type and otherwise keeps the
 * ViewBase behaviour.
 */
using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Events;
namespace TaldeTec {
    public class ShopViewBase : ViewBase {
        
        /// <summary>
        /// Returns the base identifier unchanged.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells the framework which view model type this view binds.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(ShopViewModel);
            }
        }
    }
}
