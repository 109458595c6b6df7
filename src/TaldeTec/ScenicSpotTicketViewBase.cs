/*
 * Mirrors the TicketItems collection of a ScenicSpotTicketViewModel into child views through
 * BindToViewCollection. TicketItemsCreateView builds each view, and two empty hooks handle
 * additions and removals. No view-model properties are seeded from the inspector, and the
 * ShowTextCtr and DrawTicketItem components are looked up lazily and cached.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using TaldeTec;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.Serialization;
using uFrame.Kernel;
using uFrame.MVVM.Data;
using uFrame.Injection;
namespace TaldeTec {
    public class ScenicSpotTicketViewBase : uFrame.MVVM.Views.ViewBase {


            /// <summary>
            /// Parent transform and viewFirst flag, passed unchanged as the last two arguments of
            /// BindToViewCollection.
            /// </summary>
            [SerializeField]
            [UFGroup("TicketItems")]
            [HideInInspector]
            [FormerlySerializedAs("_TicketItemsparent")]
            protected Transform _TicketItemsParent;

            [SerializeField]
            [UFGroup("TicketItems")]
            [HideInInspector]
            [FormerlySerializedAs("_TicketItemsviewFirst")]
            protected bool _TicketItemsViewFirst;
        
                
        
                
                public override string DefaultIdentifier {
                    get {
                        return base.DefaultIdentifier;
                    }
                }
                
                public override Type ViewModelType {
            		get {
            			return typeof(ScenicSpotTicketViewModel);
            		}
            	}
            	public ScenicSpotTicketViewModel ScenicSpotTicket {
            		get {
            			return ((ScenicSpotTicketViewModel)(this.ViewModelObject));
            		}
            	}

                [SerializeField]
                
                private TaldeTec.ShowTextCtr _ShowTextCtr;
                
                /// <summary>
                /// Uses the serialized reference when one is set; otherwise it caches what
                /// ViewBindings.EnsureComponent returns for this GameObject, so the lookup runs
                /// only while the field is null. DrawTicketItem below follows the same pattern.
                /// </summary>
                public virtual TaldeTec.ShowTextCtr ShowTextCtr {
                    get {
                        return _ShowTextCtr ?? (_ShowTextCtr = ViewBindings.EnsureComponent<TaldeTec.ShowTextCtr>(this.gameObject));
                    }
                }
                
                
        [SerializeField]
        
        private TaldeTec.DrawTicketItem _DrawTicketItem;
        
        public virtual TaldeTec.DrawTicketItem DrawTicketItem {
            get {
                return _DrawTicketItem ?? (_DrawTicketItem = ViewBindings.EnsureComponent<TaldeTec.DrawTicketItem>(this.gameObject));
            }
        }

                /// <summary>
                /// Only runs the base initialization, because this view has no serialized
                /// view-model values to copy.
                /// </summary>
                protected override void InitializeViewModel (ViewModel model){
            base.InitializeViewModel(model);

        }
        
                [UFToggleGroup("TicketItems")]
                [HideInInspector]
                public bool _BindTicketItems = true;

                public override void Bind() {
            base.Bind();
        
            if(_BindTicketItems) {
                // The three methods below are passed in as callbacks, so overriding them changes
                // how item views are built and what happens when items are added or removed.
                this.BindToViewCollection(ScenicSpotTicket.TicketItems, TicketItemsCreateView, TicketItemsAdded, TicketItemsRemoved, _TicketItemsParent, _TicketItemsViewFirst);
            } 

            
        }
        
        
        /// <summary>
        /// Builds an item view from that item's view model through InstantiateView; a subclass can
        /// override this to produce a different view.
        /// </summary>
        public virtual uFrame.MVVM.Views.ViewBase TicketItemsCreateView (uFrame.MVVM.ViewModels.ViewModel viewModel){
            return InstantiateView(viewModel);
        }
        
        public virtual void TicketItemsAdded (uFrame.MVVM.Views.ViewBase view){
        }
        
        public virtual void TicketItemsRemoved (uFrame.MVVM.Views.ViewBase view){
        }

    }
}
