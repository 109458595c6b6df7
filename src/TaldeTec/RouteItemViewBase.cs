/*
 * Base view for a route list item. It holds a serialized inspector value for each
 * RouteItemViewModel property and copies all eleven into the model on initialization. Bind adds no
 * property bindings beyond the base class, so the derived view fills its controls itself.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.MVVM.Events;
using UniRx;
using FensaBex.TaldeTec.View;


namespace TaldeTec {
    public partial class RouteItemViewBase : ViewBase {
        /// <summary>
        /// Each serialized "View Model Properties" field below is copied into the model property of
        /// the same name on initialization.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Name;
        /// <summary>
        /// The derived view also reads this to ignore clicks on the chosen route.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _IsChoose ;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public Texture2D _Icon ;
        /// <summary>
        /// Published as the route id when the derived view is clicked.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _RouteId ;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public Texture2D _Bg ;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Intro;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _RecommendTime;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _ProcessShow;
        /// <summary>
        /// The derived view publishes this as the event's RouteName.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _PicName;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Browse;
        /// <summary>
        /// The derived view uses this as a slider value and treats values above 0.99 as complete.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public float _Process ;
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType {
            get { return typeof (RouteItemViewModel); }
        }

        public RouteItemViewModel RouteItem {
            // A direct cast, so a model of another type throws an InvalidCastException.
            get { return (RouteItemViewModel)ViewModelObject; }
        }

        #region Commands
        #endregion
        protected override void InitializeViewModel (ViewModel model) {
            base.InitializeViewModel(model);
            // Initialization throws here if the model is not a RouteItemViewModel.
            var result = ((RouteItemViewModel)model);

            // Inspector values replace whatever the model held before initialization.
            result.Name = this._Name;

            result.IsChoose = this._IsChoose;

            result.Icon = this._Icon;

            result.RouteId = this._RouteId;

            result.Bg = this._Bg;

            result.Intro = this._Intro;

            result.RecommendTime = this._RecommendTime;

            result.ProcessShow = this._ProcessShow;

            result.PicName = this._PicName;

            result.Browse = this._Browse;

            result.Process = this._Process;

        }

        public override void Bind () {
            // No property bindings are added here.
            base.Bind();
        }
    }
}
