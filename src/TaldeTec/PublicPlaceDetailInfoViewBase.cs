/*
 * A base view for PublicPlaceDetailInfoViewModel that shows a public place's title, time, tip text
 * and image. Hidden inspector fields hold initial values that InitializeViewModel copies into the
 * view model. Bind then wires each item whose _Bind toggle is set: three properties to change
 * callbacks, three strings to Text components, and a back button object to the BackBtn command.
 * The change callbacks are empty hooks for subclasses, and the Execute methods push IdChange or
 * BackBtn commands into the view model's signals.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using Newtonsoft.Json.Converters;
using TaldeTec.SimpleClasses;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class PublicPlaceDetailInfoViewBase : uFrame.MVVM.Views.ViewBase {

        /// <summary>
        /// Child component references; each is optional in the inspector because its accessor finds
        /// or adds the component on this GameObject on first use.
        /// </summary>
        [SerializeField]
        private DetailIcon _DetailIcon;
        
        [SerializeField]
        private TaldeTec.PPIntro _PPIntro;
        
        [SerializeField]
        private TaldeTec.PPAllIntro _PPAllIntro;
        
        [SerializeField]
        private TaldeTec.PPTextItem _PPTextItem;
        
        
        /// <summary>
        /// Initial value for the view model's TipStr, hidden in the inspector and grouped there
        /// under the view model properties.
        /// </summary>
        [SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [HideInInspector]
        public string _TipStr;

        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [SerializeField]
        public UnityEngine.Texture2D _Image;

        [SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [HideInInspector]
        public float _IntroDeltaHeight;

        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [SerializeField]
        public int _PublicPlaceId;

        [SerializeField]
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Intro;

        [HideInInspector]
        [SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Title;

        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _TimeStr;



        /// <summary>
        /// Forwarded to BindProperty as the only-when-changed flag for IntroDeltaHeight;
        /// FormerlySerializedAs keeps scene values saved under the old name.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_IntroDeltaHeightonlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("IntroDeltaHeight")]
        [HideInInspector]
        protected  bool _IntroDeltaHeightOnlyWhenChanged;
        /// <summary>
        /// When false, Bind skips the IntroDeltaHeight subscription, so IntroDeltaHeightChanged is
        /// never called.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("IntroDeltaHeight")]
        [HideInInspector]
        public bool _BindIntroDeltaHeight= true;


        [uFrame.MVVM.Attributes.UFGroup("PublicPlaceId")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_PublicPlaceIdonlyWhenChanged")]
        protected bool _PublicPlaceIdOnlyWhenChanged;
        [uFrame.MVVM.Attributes.UFToggleGroup("PublicPlaceId")]
        [HideInInspector]
        public bool _BindPublicPlaceId= true;


        /// <summary>
        /// Only-when-changed flag for the Image binding; together with the _BindImage toggle below,
        /// it controls whether and how ImageChanged is called.
        /// </summary>
        [FormerlySerializedAs("_ImageonlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("Image")]
        [SerializeField]
        [HideInInspector]
        protected  bool _ImageOnlyWhenChanged;
        [uFrame.MVVM.Attributes.UFToggleGroup("Image")]
        [HideInInspector]
        public bool _BindImage= true;


        /// <summary>
        /// Scene object that Bind hands to BindGameObjectToCommand with the BackBtn command; the
        /// toggle below can turn that binding off.
        /// </summary>
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("BackBtn")]
        [SerializeField]
        [FormerlySerializedAs("_BackBtntarget")]
        protected GameObject _BackBtnTarget;
        [uFrame.MVVM.Attributes.UFToggleGroup("BackBtn")]
        [HideInInspector]
        public bool _BindBackBtn= true;


        /// <summary>
        /// Text component that Bind connects to TitleProperty through BindTextToProperty; TimeStr
        /// and TipStr repeat the same pattern.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("Title")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_Titleinput")]
        protected UnityEngine.UI.Text _TitleInput;
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("Title")]
        public bool _BindTitle= true;


        [SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("TimeStr")]
        [HideInInspector]
        [FormerlySerializedAs("_TimeStrinput")]
        protected UnityEngine.UI.Text _TimeStrInput;
        [uFrame.MVVM.Attributes.UFToggleGroup("TimeStr")]
        [HideInInspector]
        public bool _BindTimeStr= true;


        [uFrame.MVVM.Attributes.UFGroup("TipStr")]
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_TipStrinput")]
        protected UnityEngine.UI.Text _TipStrInput;
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("TipStr")]
        public bool _BindTipStr= true;


        
        
        public override string DefaultIdentifier
        {
            get
            {

                return base.DefaultIdentifier;
            }
        }




        public override System.Type ViewModelType
        {
            get { return typeof(PublicPlaceDetailInfoViewModel); }
        }

        public PublicPlaceDetailInfoViewModel PublicPlaceDetailInfo
        {
            // Casts the view's current view model; an instance of another type throws
            // InvalidCastException.
            get { return (PublicPlaceDetailInfoViewModel)base.ViewModelObject; }
        }
        
        public virtual DetailIcon DetailIcon
        {
            // Uses the inspector or cached reference if set; otherwise EnsureComponent on this
            // GameObject provides one and stores it for later calls. The other three accessors
            // follow the same rule.
            get { return _DetailIcon ?? (_DetailIcon = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<DetailIcon>(this.gameObject)); }
        }
        
        public virtual TaldeTec.PPIntro PPIntro
        {
            get { return _PPIntro ?? (_PPIntro = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<TaldeTec.PPIntro>(this.gameObject)); }
        }
        
        public virtual TaldeTec.PPAllIntro PPAllIntro
        {
            get { return _PPAllIntro ?? (_PPAllIntro = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<TaldeTec.PPAllIntro>(this.gameObject)); }
        }
        
        public virtual TaldeTec.PPTextItem PPTextItem
        {
            get { return _PPTextItem ?? (_PPTextItem = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<TaldeTec.PPTextItem>(this.gameObject)); }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            // This is a direct cast, so initializing with a model of another type throws before
            // any field is copied.
            var viewModel = (PublicPlaceDetailInfoViewModel)model;
            // Every inspector field is written, including empty strings, zero and a null Image, so
            // a scene view's settings fill the model.
            viewModel.TipStr = _TipStr;
            viewModel.Image = _Image;
            viewModel.IntroDeltaHeight = _IntroDeltaHeight;
            viewModel.PublicPlaceId = _PublicPlaceId;
            viewModel.Intro = _Intro;
            viewModel.Title = _Title;
            viewModel.TimeStr = _TimeStr;
        }

        public override void Bind()
        {
            // Call the base bind method to bind any sub-views
            base.Bind();
            // Control bindings
            if (this._BindIntroDeltaHeight)
            {
                // Subscribes IntroDeltaHeightChanged; the third argument is the inspector's
                // only-when-changed flag.
                this.BindProperty(PublicPlaceDetailInfo.IntroDeltaHeightProperty, this.IntroDeltaHeightChanged, this._IntroDeltaHeightOnlyWhenChanged);
            }
            if (this._BindPublicPlaceId)
            {
                // PublicPlaceIdChanged is an empty hook here; a subclass override is where an id
                // change takes effect.
                this.BindProperty(PublicPlaceDetailInfo.PublicPlaceIdProperty, this.PublicPlaceIdChanged, this._PublicPlaceIdOnlyWhenChanged);
            }
            if (this._BindImage)
            {
                this.BindProperty(PublicPlaceDetailInfo.ImageProperty, this.ImageChanged, this._ImageOnlyWhenChanged);
            }
            // Unlike the properties above, BackBtn is a command, so the button object is wired to
            // its signal rather than to a callback.
            if (this._BindBackBtn)
            {
                this.BindGameObjectToCommand(_BackBtnTarget, PublicPlaceDetailInfo.BackBtn);
            }
            if (this._BindTitle)
            {
                // Title, TimeStr and TipStr have no change callbacks; their values are bound
                // directly to the assigned Text components.
                this.BindTextToProperty(this._TitleInput, PublicPlaceDetailInfo.TitleProperty);
            }
            if (this._BindTimeStr)
            {
                this.BindTextToProperty(this._TimeStrInput, PublicPlaceDetailInfo.TimeStrProperty);
            }
            if (this._BindTipStr)
            {
                this.BindTextToProperty(this._TipStrInput, PublicPlaceDetailInfo.TipStrProperty);
            }
        }

        /// <summary>
        /// Called when 'IntroDeltaHeight' changes.
        /// </summary> 
        public virtual  void IntroDeltaHeightChanged(float arg1)
        { 
        }

        /// <summary>
        /// Called when 'PublicPlaceId' changes.
        /// </summary> 
        public virtual  void PublicPlaceIdChanged(int arg1)
        { 
        }

        /// <summary>
        /// Called when 'Image' changes.
        /// </summary> 
        public virtual  void ImageChanged(UnityEngine.Texture2D arg1)
        { 
        }

        public virtual void ExecuteIdChange()
        {
            // Creates a fresh command on each call, with the view model as Sender, and pushes it
            // into the IdChange signal.
            this.PublicPlaceDetailInfo.IdChange.OnNext(new IdChangeCommand(){Sender=this.PublicPlaceDetailInfo});
        }

        public virtual void ExecuteBackBtn()
        {
            // Follows the same pattern as ExecuteIdChange, for the back button's signal.
            this.PublicPlaceDetailInfo.BackBtn.OnNext(new BackBtnCommand(){Sender=this.PublicPlaceDetailInfo});
        }

        /// <param name="command">The data associated with IdChange</param>
        public virtual void ExecuteIdChange(IdChangeCommand command)
        {
            // Any Sender set by the caller is overwritten, so subscribers always see this view's
            // model.
            command.Sender = this.PublicPlaceDetailInfo;
            this.PublicPlaceDetailInfo.IdChange.OnNext(command);
        }

        /// <param name="command">The data associated with BackBtn</param>
        public virtual void ExecuteBackBtn(BackBtnCommand command)
        {
            command.Sender = this.PublicPlaceDetailInfo;
            this.PublicPlaceDetailInfo.BackBtn.OnNext(command);
        }
    }
}
