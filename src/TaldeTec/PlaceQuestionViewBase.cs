/*
 * Connects the question screen's PlaceQuestionViewModel to Unity UI. When the view initializes,
 * serialized fields seed the view model's properties. Bind then wires Text components and change
 * callbacks to the model's reactive properties. Each binding is gated by a hidden _Bind toggle, so
 * turning one off leaves that Text and callback detached. The virtual Changed hooks do nothing
 * here and are overridden by the concrete view.
 */
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM.Commands;
using uFrame.MVVM.Events;
using UnityEngine.Serialization;


namespace TaldeTec
{
    /// <summary>
    /// Only Tip, EndTip, AnswserType, Question, IsAnswering and DialogShow get bindings. The other
    /// view-model properties are only seeded at initialization.
    /// </summary>
    public class PlaceQuestionViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Each toggle defaults to true, so its binding is active unless the serialized data turns
        /// it off.
        /// </summary>
        [UFToggleGroup("Tip")]
        [UnityEngine.HideInInspector()]
        public bool _BindTip = true;
        
        [UFToggleGroup("EndTip")]
        [UnityEngine.HideInInspector()]
        public bool _BindEndTip = true;
        
        [UFToggleGroup("AnswserType")]
        [UnityEngine.HideInInspector()]
        public bool _BindAnswserType = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("Question")]
        public bool _BindQuestion = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("IsAnswering")]
        public bool _BindIsAnswering = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("DialogShow")]
        public bool _BindDialogShow = true;
        
        /// <summary>
        /// These View Model Properties fields are copied into the model once, in
        /// InitializeViewModel. Changing them afterwards does not reach the model through this
        /// class.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _FigureIds;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _IsComplete;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _RouteId;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _ExploreId;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _QuestionProcess;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _IsAnswering;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _QuestionId;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _Question;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _DialogProcess;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _Tip;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _EndTip;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _AnswserType;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _DialogShow;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _RighAnswer;
        
        /// <summary>
        /// Holds another view, not a view model. That view's model is looked up through ViewService
        /// during initialization.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public uFrame.MVVM.Views.ViewBase _OptionAType1;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public uFrame.MVVM.Views.ViewBase _OptionBType1;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public uFrame.MVVM.Views.ViewBase _OptionAType2;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public uFrame.MVVM.Views.ViewBase _OptionBType2;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public uFrame.MVVM.Views.ViewBase _OptionCType2;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public uFrame.MVVM.Views.ViewBase _OptionDType2;
        
        /// <summary>
        /// FormerlySerializedAs lets Unity load values saved under the older lowercase names, so
        /// renaming these fields again needs the same care.
        /// </summary>
        [FormerlySerializedAs("_Tipinput")]
        [UFGroup("Tip")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        protected UnityEngine.UI.Text _TipInput;
        
        [FormerlySerializedAs("_EndTipinput")]
        [UFGroup("EndTip")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        protected UnityEngine.UI.Text _EndTipInput;
        
        /// <summary>
        /// Each OnlyWhenChanged flag is passed as the last argument of BindProperty for the
        /// matching callback; unset, it stays false.
        /// </summary>
        [FormerlySerializedAs("_EndTiponlyWhenChanged")]
        [UFGroup("EndTip")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        protected bool _EndTipOnlyWhenChanged;
        
        [FormerlySerializedAs("_AnswserTypeonlyWhenChanged")]
        [UFGroup("AnswserType")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        protected bool _AnswserTypeOnlyWhenChanged;
        
        [FormerlySerializedAs("_Questioninput")]
        [UFGroup("Question")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        protected UnityEngine.UI.Text _QuestionInput;
        
        [FormerlySerializedAs("_IsAnsweringonlyWhenChanged")]
        [UFGroup("IsAnswering")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        protected bool _IsAnsweringOnlyWhenChanged;
        
        [FormerlySerializedAs("_DialogShowinput")]
        [UFGroup("DialogShow")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        protected UnityEngine.UI.Text _DialogShowInput;
        
        [FormerlySerializedAs("_DialogShowonlyWhenChanged")]
        [UFGroup("DialogShow")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        protected bool _DialogShowOnlyWhenChanged;
        
        /// <summary>
        /// Returns the base identifier unchanged.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells the framework which model type this view expects. The casts in PlaceQuestion and
        /// InitializeViewModel rely on the model being this type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(PlaceQuestionViewModel);
            }
        }
        
        /// <summary>
        /// A direct cast, so a model of another type throws InvalidCastException, while a null
        /// model gives null.
        /// </summary>
        public PlaceQuestionViewModel PlaceQuestion {
            get {
                return ((PlaceQuestionViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Base initialization runs first, then the serialized values overwrite the model's
        /// properties in declaration order.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            // A model that is not a PlaceQuestionViewModel throws here, before any property is
            // copied.
            var casted = ((PlaceQuestionViewModel)(model));
            casted.FigureIds = this._FigureIds;
            casted.IsComplete = this._IsComplete;
            casted.RouteId = this._RouteId;
            casted.ExploreId = this._ExploreId;
            casted.QuestionProcess = this._QuestionProcess;
            casted.IsAnswering = this._IsAnswering;
            casted.QuestionId = this._QuestionId;
            casted.Question = this._Question;
            casted.DialogProcess = this._DialogProcess;
            casted.Tip = this._Tip;
            casted.EndTip = this._EndTip;
            casted.AnswserType = this._AnswserType;
            casted.DialogShow = this._DialogShow;
            casted.RighAnswer = this._RighAnswer;
            // An unset view gives null. A view whose model is not an AnswerItemViewModel also
            // gives null, because 'as' does not throw.
            casted.OptionAType1 = (this._OptionAType1 == null ? null : (ViewService.FetchViewModel(this._OptionAType1) as AnswerItemViewModel));
            casted.OptionBType1 = (this._OptionBType1 == null ? null : (ViewService.FetchViewModel(this._OptionBType1) as AnswerItemViewModel));
            casted.OptionAType2 = (this._OptionAType2 == null ? null : (ViewService.FetchViewModel(this._OptionAType2) as AnswerItemViewModel));
            casted.OptionBType2 = (this._OptionBType2 == null ? null : (ViewService.FetchViewModel(this._OptionBType2) as AnswerItemViewModel));
            casted.OptionCType2 = (this._OptionCType2 == null ? null : (ViewService.FetchViewModel(this._OptionCType2) as AnswerItemViewModel));
            casted.OptionDType2 = (this._OptionDType2 == null ? null : (ViewService.FetchViewModel(this._OptionDType2) as AnswerItemViewModel));
        }
        
        /// <summary>
        /// Needs the view model to be assigned, because every enabled binding reads PlaceQuestion.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindTip) {
                this.BindTextToProperty(this._TipInput, this.PlaceQuestion.TipProperty);
            }
            // EndTip is bound twice under the same toggle: once to its Text component and once to
            // the EndTipChanged callback.
            if (this._BindEndTip) {
                this.BindTextToProperty(this._EndTipInput, this.PlaceQuestion.EndTipProperty);
            }
            if (this._BindEndTip) {
                // Sends EndTip changes to EndTipChanged, which the concrete view overrides to
                // react to the end of the session.
                this.BindProperty(this.PlaceQuestion.EndTipProperty, this.EndTipChanged, this._EndTipOnlyWhenChanged);
            }
            if (this._BindAnswserType) {
                // AnswserType has no Text component and only drives its callback.
                this.BindProperty(this.PlaceQuestion.AnswserTypeProperty, this.AnswserTypeChanged, this._AnswserTypeOnlyWhenChanged);
            }
            if (this._BindQuestion) {
                // Question only fills its Text component and has no change callback.
                this.BindTextToProperty(this._QuestionInput, this.PlaceQuestion.QuestionProperty);
            }
            if (this._BindIsAnswering) {
                // IsAnswering is an int, so the callback receives the raw value rather than a
                // bool.
                this.BindProperty(this.PlaceQuestion.IsAnsweringProperty, this.IsAnsweringChanged, this._IsAnsweringOnlyWhenChanged);
            }
            if (this._BindDialogShow) {
                this.BindTextToProperty(this._DialogShowInput, this.PlaceQuestion.DialogShowProperty);
            }
            // DialogShow, like EndTip, drives both its Text component and DialogShowChanged under
            // one toggle.
            if (this._BindDialogShow) {
                this.BindProperty(this.PlaceQuestion.DialogShowProperty, this.DialogShowChanged, this._DialogShowOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook, called on EndTip changes only while _BindEndTip is set.
        /// </summary>
        public virtual void EndTipChanged(string arg1) {
        }
        
        /// <summary>
        /// Empty hook for AnswserType changes; an override receives the new int value.
        /// </summary>
        public virtual void AnswserTypeChanged(int arg1) {
        }
        
        /// <summary>
        /// Empty hook for IsAnswering changes.
        /// </summary>
        public virtual void IsAnsweringChanged(int arg1) {
        }
        
        /// <summary>
        /// Empty hook for DialogShow changes, called alongside the Text binding above.
        /// </summary>
        public virtual void DialogShowChanged(string arg1) {
        }
    }
}
