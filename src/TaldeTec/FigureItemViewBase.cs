/*
 * Connects a GameObject to a FigureItemViewModel. InitializeViewModel seeds the model with twelve
 * inspector values. Bind then links UI Text controls and empty virtual change hooks to the model's
 * properties, and a toggle gates each link. The two ExecuteSetCheck overloads publish a
 * SetCheckCommand through the model's SetCheck signal with the model as sender. IsCheck and Icon
 * are seeded, but this class has no toggle or binding for either of them.
 */
using System;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;

namespace TaldeTec
{
    public class FigureItemViewBase : ViewBase
    {
        /// <summary>
        /// Inspector seed values; InitializeViewModel copies every one of these twelve fields into
        /// the model, including _IsCheck and _Icon, which nothing in Bind uses afterwards.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Name;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _ExploreName;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _ExploreId;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _RefreshView;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public bool _IsCheck;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _FigureId;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Icon;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _Explain;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public Texture2D _FigurePicture;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Label;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _FigureType;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsObtain;

        /// <summary>
        /// Text control tied to LabelProperty by Bind when _BindLabel is set; _NameInput,
        /// _ExploreNameInput and _ExplainInput pair with Name, ExploreName and Explain the same
        /// way.
        /// </summary>
        [UFGroup("Label")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_Labelinput")]
        protected UnityEngine.UI.Text _LabelInput;

        [HideInInspector]
        [SerializeField]
        [UFGroup("Name")]
        [FormerlySerializedAs("_Nameinput")]
        protected UnityEngine.UI.Text _NameInput;

        /// <summary>
        /// Passed to BindProperty as the final argument for the IsObtain hook; each
        /// ...OnlyWhenChanged field plays that role for its own property and defaults to false.
        /// </summary>
        [FormerlySerializedAs("_IsObtainonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsObtain")]
        protected bool _IsObtainOnlyWhenChanged = false;

        [UFGroup("ExploreName")]
        [FormerlySerializedAs("_ExploreNameinput")]
        [HideInInspector]
        [SerializeField]
        protected UnityEngine.UI.Text _ExploreNameInput;

        [SerializeField]
        [FormerlySerializedAs("_NameonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("Name")]
        protected bool _NameOnlyWhenChanged = false;

        [HideInInspector]
        [SerializeField]
        [UFGroup("FigureType")]
        [FormerlySerializedAs("_FigureTypeonlyWhenChanged")]
        protected bool _FigureTypeOnlyWhenChanged = false;

        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_RefreshViewonlyWhenChanged")]
        [UFGroup("RefreshView")]
        protected bool _RefreshViewOnlyWhenChanged = false;

        [FormerlySerializedAs("_Explaininput")]
        [SerializeField]
        [UFGroup("Explain")]
        [HideInInspector]
        protected UnityEngine.UI.Text _ExplainInput;

        [FormerlySerializedAs("_ExploreIdonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("ExploreId")]
        protected bool _ExploreIdOnlyWhenChanged = false;

        [UFGroup("FigurePicture")]
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_FigurePictureonlyWhenChanged")]
        protected bool _FigurePictureOnlyWhenChanged = false;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// The FigureItem accessor and InitializeViewModel cast to this type, so a model of another
        /// type throws InvalidCastException there.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(FigureItemViewModel);
            }
        }

        /// <summary>
        /// Typed access to ViewModelObject used by Bind and both ExecuteSetCheck overloads; it
        /// casts again on every read rather than caching.
        /// </summary>
        public FigureItemViewModel FigureItem
        {
            get
            {
                return (FigureItemViewModel)ViewModelObject;
            }
        }

        /// <summary>
        /// Base initialization runs first; after that, each seed field is assigned to the model in
        /// declaration order, replacing whatever the base left on those properties. With untouched
        /// defaults, for example, _FigureId 0 and _IsObtain false reach the model as 0 and false.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (FigureItemViewModel)model;
            viewModel.Name = _Name;
            viewModel.ExploreName = _ExploreName;
            viewModel.ExploreId = _ExploreId;
            viewModel.RefreshView = _RefreshView;
            viewModel.IsCheck = _IsCheck;
            viewModel.FigureId = _FigureId;
            viewModel.Icon = _Icon;
            viewModel.Explain = _Explain;
            viewModel.FigurePicture = _FigurePicture;
            viewModel.Label = _Label;
            viewModel.FigureType = _FigureType;
            viewModel.IsObtain = _IsObtain;
        }
        /// <summary>
        /// Toggles read by Bind: nine of them, one per bound property, and none for IsCheck or
        /// Icon. Clearing _BindName drops both the Name text binding and the NameChanged hook.
        /// </summary>
        [UFToggleGroup("Label")]
        [HideInInspector]
        public bool _BindLabel = true;
        [HideInInspector]
        [UFToggleGroup("Name")]
        public bool _BindName = true;
        [UFToggleGroup("IsObtain")]
        [HideInInspector]
        public bool _BindIsObtain = true;
        [UFToggleGroup("ExploreName")]
        [HideInInspector]
        public bool _BindExploreName = true;
        [UFToggleGroup("FigureType")]
        [HideInInspector]
        public bool _BindFigureType = true;
        [HideInInspector]
        [UFToggleGroup("RefreshView")]
        public bool _BindRefreshView = true;
        [UFToggleGroup("Explain")]
        [HideInInspector]
        public bool _BindExplain = true;
        [HideInInspector]
        [UFToggleGroup("ExploreId")]
        public bool _BindExploreId = true;
        [UFToggleGroup("FigurePicture")]
        [HideInInspector]
        public bool _BindFigurePicture = true;

        /// <summary>
        /// Label, ExploreName and Explain get only a Text binding, and Name gets a Text binding
        /// plus a hook. IsObtain, FigureType, RefreshView, ExploreId and FigurePicture get only
        /// hooks. Every call reads FigureItem, so the model must be assigned before Bind runs.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindLabel)
            {
                this.BindTextToProperty(_LabelInput, FigureItem.LabelProperty);
            }
            if (_BindName)
            {
                this.BindTextToProperty(_NameInput, FigureItem.NameProperty);
            }
            if (_BindIsObtain)
            {
                ViewBindings.BindProperty(this, FigureItem.IsObtainProperty, IsObtainChanged, _IsObtainOnlyWhenChanged);
            }
            if (_BindExploreName)
            {
                this.BindTextToProperty(_ExploreNameInput, FigureItem.ExploreNameProperty);
            }
            if (_BindName)
            {
                ViewBindings.BindProperty(this, FigureItem.NameProperty, NameChanged, _NameOnlyWhenChanged);
            }
            if (_BindFigureType)
            {
                ViewBindings.BindProperty(this, FigureItem.FigureTypeProperty, FigureTypeChanged, _FigureTypeOnlyWhenChanged);
            }
            if (_BindRefreshView)
            {
                ViewBindings.BindProperty(this, FigureItem.RefreshViewProperty, RefreshViewChanged, _RefreshViewOnlyWhenChanged);
            }
            if (_BindExplain)
            {
                this.BindTextToProperty(_ExplainInput, FigureItem.ExplainProperty);
            }
            if (_BindExploreId)
            {
                ViewBindings.BindProperty(this, FigureItem.ExploreIdProperty, ExploreIdChanged, _ExploreIdOnlyWhenChanged);
            }
            if (_BindFigurePicture)
            {
                ViewBindings.BindProperty(this, FigureItem.FigurePictureProperty, FigurePictureChanged, _FigurePictureOnlyWhenChanged);
            }
        }

        /// <summary>
        /// Empty hooks passed as callbacks by Bind; subclasses override them to respond to the new
        /// value. Label, ExploreName and Explain have no hook here, since Bind gives them only text
        /// bindings.
        /// </summary>
        public virtual void IsObtainChanged(bool arg1)
        {
        }

        public virtual void NameChanged(string arg1)
        {
        }

        public virtual void FigureTypeChanged(int arg1)
        {
        }

        public virtual void RefreshViewChanged(bool arg1)
        {
        }

        public virtual void ExploreIdChanged(int arg1)
        {
        }

        public virtual void FigurePictureChanged(Texture2D arg1)
        {
        }

        /// <summary>
        /// Stamps the model as Sender on the given command, replacing any sender the caller set,
        /// and publishes it through SetCheck.
        /// </summary>
        public virtual void ExecuteSetCheck(SetCheckCommand command)
        {
            command.Sender = FigureItem;
            FigureItem.SetCheck.OnNext(command);
        }

        /// <summary>
        /// Wraps arg into a new SetCheckCommand, e.g. ExecuteSetCheck(3) publishes a command with
        /// Argument 3 and Sender set to the model.
        /// </summary>
        public virtual void ExecuteSetCheck(int arg)
        {
            FigureItem.SetCheck.OnNext(new SetCheckCommand() { Sender = FigureItem, Argument = arg });
        }
    }
}
