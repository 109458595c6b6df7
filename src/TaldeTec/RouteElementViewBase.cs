/*
 * Base view for a route element. Serialized inspector fields seed the view model's Name and Icon
 * on initialization. Bind then connects the model back to the view: icon changes call IconChanged,
 * and the name property drives a Text. ExecuteRefrshRoute pushes a RefrshRoute command onto the
 * model's stream with the model as sender.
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
    public partial class RouteElementViewBase : ViewBase {
        /// <summary>
        /// Inspector value copied into the model's Name on initialization.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Name;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public Texture2D _Icon ;
        /// <summary>
        /// When false, Bind does not subscribe to icon changes.
        /// </summary>
        [UFToggleGroup("Icon")]
        [HideInInspector]
        public bool _BindIcon = true;
        /// <summary>
        /// Passed as the third BindProperty argument for the icon. FormerlySerializedAs keeps data
        /// saved under the older field name.
        /// </summary>
        [SerializeField]
        [UFGroup("Icon")]
        [FormerlySerializedAs("_IcononlyWhenChanged")]
        [HideInInspector]
        protected bool _IconOnlyWhenChanged = false;
        /// <summary>
        /// Text kept in step with the model's Name when _BindName is true.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_Nameinput")]
        [UFGroup("Name")]
        [HideInInspector]
        protected Text _NameInput ;
        /// <summary>
        /// When false, Bind does not connect the name Text.
        /// </summary>
        [UFToggleGroup("Name")]
        [HideInInspector]
        public bool _BindName = true;
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType {
            get { return typeof (RouteElementViewModel); }
        }

        public RouteElementViewModel RouteElement {
            // A direct cast, so a model of another type throws an InvalidCastException.
            get { return (RouteElementViewModel)ViewModelObject; }
        }

        #region Commands
        #endregion
        protected override void InitializeViewModel (ViewModel model) {
            base.InitializeViewModel(model);
            var result = ((RouteElementViewModel)model);

            // The inspector values overwrite whatever Name and Icon the model held before
            // initialization.
            result.Name = this._Name;

            result.Icon = this._Icon;

        }

        public override void Bind () {
            base.Bind();
            
            if (this._BindIcon) {
                // Each icon change calls IconChanged, which derived views override.
                this.BindProperty(RouteElement.IconProperty, this.IconChanged, this._IconOnlyWhenChanged);
             }
             
             
             
            if (this._BindName) {
            // Binds the Text to the model's Name. _NameInput must be assigned when _BindName is
            // true.
            this.BindTextToProperty(this._NameInput, RouteElement.NameProperty);
             }
        }
        /// <summary>
        /// Empty hook for derived views.
        /// </summary>
        public virtual void IconChanged(Texture2D arg1)
        {
        }
        public virtual void ExecuteRefrshRoute()
        {
            // Builds a new command whose sender is the current model.
            RouteElement.RefrshRoute.OnNext(new RefrshRouteCommand(){  Sender = RouteElement});
        }
        public virtual void ExecuteRefrshRoute(RefrshRouteCommand command)
        {
            // Overwrites any Sender already set on the given command.
            command.Sender = RouteElement;
            RouteElement.RefrshRoute.OnNext(command);
        }
    }
}
