/*
 * Shows progress along a route. A view model holds three reactive properties, a float progress and
 * two strings. A view pushes them into a slider and two text components and moves a marker along a
 * track as the progress changes. The view model creates its property wrappers in Bind, and every
 * typed accessor, Read included, goes through them, so Bind must run before any of these is used.
 * The view seeds the model from its serialized fields in InitializeViewModel, then Bind connects
 * each property whose toggle is set. The derived view places the marker by linear interpolation
 * between two reference rects.
 */
using DG.Tweening;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class MainPageRouteProcessViewModelBase : ViewModel
    {
        private P<float> _ProcessValueProperty;

        private P<string> _RouteNameProperty;

        private P<string> _ProcessStrProperty;

        public MainPageRouteProcessViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual P<float> ProcessValueProperty
        {
            get
            {
                return _ProcessValueProperty;
            }
            set
            {
                _ProcessValueProperty = value;
            }
        }

        public virtual P<string> RouteNameProperty
        {
            get
            {
                return _RouteNameProperty;
            }
            set
            {
                _RouteNameProperty = value;
            }
        }

        public virtual P<string> ProcessStrProperty
        {
            get
            {
                return _ProcessStrProperty;
            }
            set
            {
                _ProcessStrProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes go through the P&lt;float&gt; wrapper. Until Bind has created it, this
        /// throws NullReferenceException. The two string properties below behave the same way.
        /// </summary>
        public virtual float ProcessValue
        {
            get
            {
                return ProcessValueProperty.Value;
            }
            set
            {
                ProcessValueProperty.Value = value;
            }
        }

        public virtual string RouteName
        {
            get
            {
                return RouteNameProperty.Value;
            }
            set
            {
                RouteNameProperty.Value = value;
            }
        }

        public virtual string ProcessStr
        {
            get
            {
                return ProcessStrProperty.Value;
            }
            set
            {
                ProcessStrProperty.Value = value;
            }
        }

        /// <summary>
        /// The name strings given to the wrappers are the same as the serializer keys in Read and
        /// Write and the typed property names.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            _ProcessValueProperty = new P<float>(this, "ProcessValue");
            _RouteNameProperty = new P<string>(this, "RouteName");
            _ProcessStrProperty = new P<string>(this, "ProcessStr");
        }

        /// <summary>
        /// Uses the typed setters, so the wrappers must already exist. The keys must stay the same
        /// as those in Write for a saved model to read back.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            ProcessValue = stream.DeserializeFloat("ProcessValue");
            RouteName = stream.DeserializeString("RouteName");
            ProcessStr = stream.DeserializeString("ProcessStr");
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeFloat("ProcessValue", ProcessValue);
            stream.SerializeString("RouteName", RouteName);
            stream.SerializeString("ProcessStr", ProcessStr);
        }

        /// <summary>
        /// This view model has no commands of its own, so only the base list is filled.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        /// <summary>
        /// Adds the three wrappers after the base entries, each with four false flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ProcessValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RouteNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ProcessStrProperty, false, false, false, false));
        }
    }

    public class MainPageRouteProcessViewModel : MainPageRouteProcessViewModelBase
    {
        public MainPageRouteProcessViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }

    public class MainPageRouteProcessViewBase : ViewBase
    {
        /// <summary>
        /// Starting values kept with the scene. InitializeViewModel copies them into the model.
        /// </summary>
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [SerializeField]
        public float _ProcessValue;

        [HideInInspector]
        [SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _RouteName;

        [SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [HideInInspector]
        public string _ProcessStr;

        /// <summary>
        /// FormerlySerializedAs lets Unity load values stored under the listed field name into this
        /// field.
        /// </summary>
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_ProcessValueslider")]
        [SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("ProcessValue")]
        protected Slider _ProcessValueSlider;

        [uFrame.MVVM.Attributes.UFGroup("ProcessStr")]
        [SerializeField]
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_ProcessStrinput")]
        protected Text _ProcessStrInput;

        /// <summary>
        /// Forwarded as the third argument of the BindProperty call that drives
        /// ProcessValueChanged.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("ProcessValue")]
        [SerializeField]
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_ProcessValueonlyWhenChanged")]
        protected bool _ProcessValueOnlyWhenChanged;

        [uFrame.MVVM.Attributes.UFGroup("RouteName")]
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_RouteNameinput")]
        [SerializeField]
        protected Text _RouteNameInput;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        public override System.Type ViewModelType
        {
            get
            {
                return typeof(MainPageRouteProcessViewModel);
            }
        }

        public MainPageRouteProcessViewModel MainPageRouteProcess
        {
            get
            {
                return ((MainPageRouteProcessViewModel)(ViewModelObject));
            }
        }

        /// <summary>
        /// Copies the three serialized fields into the model through its typed setters. The cast
        /// throws if the model is of another type.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            MainPageRouteProcessViewModel _model = ((MainPageRouteProcessViewModel)(model));
            _model.ProcessValue = _ProcessValue;
            _model.RouteName = _RouteName;
            _model.ProcessStr = _ProcessStr;
        }

        /// <summary>
        /// Turning this off skips both the slider binding and the ProcessValueChanged subscription.
        /// The marker then no longer follows the value.
        /// </summary>
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("ProcessValue")]
        public bool _BindProcessValue = true;

        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("ProcessStr")]
        public bool _BindProcessStr = true;

        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("RouteName")]
        public bool _BindRouteName = true;

        /// <summary>
        /// Each binding reads MainPageRouteProcess, which casts ViewModelObject. The slider and
        /// ProcessStr text are bound first, then the change callback, and RouteName gets only a
        /// text binding.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindProcessValue)
            {
                this.BindSliderToProperty(_ProcessValueSlider, MainPageRouteProcess.ProcessValueProperty);
            }

            if (_BindProcessStr)
            {
                this.BindTextToProperty(_ProcessStrInput, MainPageRouteProcess.ProcessStrProperty);
            }

            if (_BindProcessValue)
            {
                this.BindProperty(MainPageRouteProcess.ProcessValueProperty, ProcessValueChanged, _ProcessValueOnlyWhenChanged);
            }

            if (_BindRouteName)
            {
                this.BindTextToProperty(_RouteNameInput, MainPageRouteProcess.RouteNameProperty);
            }
        }

        public virtual void ProcessValueChanged(float arg1)
        {
        }
    }

    public class MainPageRouteProcessView : MainPageRouteProcessViewBase
    {

        /// <summary>
        /// The marker that ProcessValueChanged moves. Only its anchored x is rewritten.
        /// </summary>
        [SerializeField]
        private RectTransform _processGoRect;

        /// <summary>
        /// Element 0 gives the x for progress 0 and element 1 the x for progress 1. With fewer than
        /// two elements, the first change throws IndexOutOfRangeException.
        /// </summary>
        [SerializeField]
        private RectTransform[] _leftRight;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        //进度显示修改
        public override void ProcessValueChanged(float arg1)
        {
            base.ProcessValueChanged (arg1);
            // The y of the marker is kept; only x is recomputed below.
            Vector2 go_rect =_processGoRect.anchoredPosition;
            // Example: reference x values of -200 and 200 give an offset of 400. With arg1 0.25
            // the marker lands at -200 + 100 = -100.
            float offset = _leftRight[1].anchoredPosition.x -_leftRight[0].anchoredPosition.x;
            // arg1 is not clamped, so values below 0 or above 1 place the marker past either
            // reference point.
            go_rect.x = _leftRight[0].anchoredPosition.x + offset * arg1;
            _processGoRect.anchoredPosition = go_rect;
        }
    }
}
