/*
 * Holds eleven inspector-set fields that InitializeViewModel copies into a PopularPlaceViewModel,
 * including the Icon texture, which is copied as a reference. Bind only calls the base and wires
 * none of these properties, so this class does not pass on changes made to the view model after
 * initialization.
 */
using System;
using UnityEngine;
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
    public class PopularPlaceViewBase : uFrame.MVVM.Views.ViewBase {


            /// <summary>
            /// Starting values read only by InitializeViewModel; editing them later does not change
            /// a model that has already been initialized.
            /// </summary>
            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Intro;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _AtlaNum;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Love;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public Texture2D _Icon;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Browse;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _IconName;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public int _SortId;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public bool _IsPopular;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public int _PlaceId;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _PlaceName;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Comment;
        
                
        
                
                public override string DefaultIdentifier {
                    get {
                        return base.DefaultIdentifier;
                    }
                }
                
                public override Type ViewModelType {
            		get {
            			return typeof(PopularPlaceViewModel);
            		}
            	}
            	/// <summary>
            	/// Casts on each read; a model of another type throws InvalidCastException, and a
            	/// missing model yields null.
            	/// </summary>
            	public PopularPlaceViewModel PopularPlace {
            		get {
            			return ((PopularPlaceViewModel)(this.ViewModelObject));
            		}
            	}

                /// <summary>
                /// Copies all eleven fields after the base initialization, so these values replace
                /// whatever the base call left for the same properties.
                /// </summary>
                protected override void InitializeViewModel (ViewModel model){
            base.InitializeViewModel(model);
            var typedElement = ((PopularPlaceViewModel)(model));

                typedElement.Intro = _Intro;
                typedElement.AtlaNum = _AtlaNum;
                typedElement.Love = _Love;
                typedElement.Icon = _Icon;
                typedElement.Browse = _Browse;
                typedElement.IconName = _IconName;
                typedElement.SortId = _SortId;
                typedElement.IsPopular = _IsPopular;
                typedElement.PlaceId = _PlaceId;
                typedElement.PlaceName = _PlaceName;
                typedElement.Comment = _Comment;
        }
        
                /// <summary>
                /// Adds nothing beyond base.Bind, so a subclass that calls it gets no property
                /// subscriptions from this class.
                /// </summary>
                public override void Bind() {
                    base.Bind();
                }

    }
}
