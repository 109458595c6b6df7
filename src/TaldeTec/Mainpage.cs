/*
 * Defines the main page. A view model exposes three parameterless commands, Locate, ARLocate and
 * VirtualLoc, as signals, and a view can fire them. The signals are created in the view model's
 * Bind. Each Execute method pushes a new or given command object into the matching signal with
 * OnNext. The view binds Locate and VirtualLoc to GameObjects when their toggles are on, while
 * ARLocate is reached only through Execute calls. The view's Execute methods set the command's
 * Sender to the view model, and the view model's own ones leave it unset.
 */
using System;
using uFrame.MVVM;
using System.Collections.Generic;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


namespace TaldeTec
{
    public class MainpageViewModelBase : ViewModel
    {
        private Signal<LocateCommand> _Locate;
        private Signal<ARLocateCommand> _ARLocate;
        private Signal<VirtualLocCommand> _VirtualLoc;

        public MainpageViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual Signal<LocateCommand> Locate
        {
            get
            {
                return _Locate;
            }
            set
            {
                _Locate = value;
            }
        }

        public virtual Signal<ARLocateCommand> ARLocate
        {
            get
            {
                return _ARLocate;
            }
            set
            {
                _ARLocate = value;
            }
        }

        public virtual Signal<VirtualLocCommand> VirtualLoc
        {
            get
            {
                return _VirtualLoc;
            }
            set
            {
                _VirtualLoc = value;
            }
        }

        /// <summary>
        /// Until this runs the signals are null, and every Execute method and view binding that
        /// dereferences them throws NullReferenceException.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            Locate = new Signal<LocateCommand>(this);
            ARLocate = new Signal<ARLocateCommand>(this);
            VirtualLoc = new Signal<VirtualLocCommand>(this);
        }

        /// <summary>
        /// Unlike the view's ExecuteLocate, this sends the command with no Sender set. The same
        /// holds for the two methods below.
        /// </summary>
        public virtual void ExecuteLocate()
        {
            Locate.OnNext(new LocateCommand());
        }

        public virtual void ExecuteARLocate()
        {
            ARLocate.OnNext(new ARLocateCommand());
        }

        public virtual void ExecuteVirtualLoc()
        {
            VirtualLoc.OnNext(new VirtualLocCommand());
        }

        /// <summary>
        /// The page has no state of its own to serialize, so Read and Write only defer to the base.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
        }

        /// <summary>
        /// Each command is listed with ParameterType void because none of them carries an argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Locate", Locate){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ARLocate", ARLocate){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("VirtualLoc", VirtualLoc){ParameterType = typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }

    public class MainpageViewModel : MainpageViewModelBase
    {
        public MainpageViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }

    public class MainpageViewBase : ViewBase
    {
        /// <summary>
        /// Bound to VirtualLoc in Bind when _BindVirtualLoc is on.
        /// </summary>
        [FormerlySerializedAs("_VirtualLoctarget")]
        [uFrame.MVVM.Attributes.UFGroup("VirtualLoc")]
        [SerializeField]
        [HideInInspector]
        protected GameObject _VirtualLocTarget;

        /// <summary>
        /// Bound to Locate in Bind when _BindLocate is on.
        /// </summary>
        [FormerlySerializedAs("_Locatetarget")]
        [uFrame.MVVM.Attributes.UFGroup("Locate")]
        [SerializeField]
        [HideInInspector]
        protected GameObject _LocateTarget;

        [HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("VirtualLoc")]
        public bool _BindVirtualLoc = true;

        [HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("Locate")]
        public bool _BindLocate = true;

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
                return typeof(MainpageViewModel);
            }
        }

        public MainpageViewModel Mainpage
        {
            get
            {
                return ((MainpageViewModel)(ViewModelObject));
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// ARLocate has no target field, so only VirtualLoc and Locate are bound here.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindVirtualLoc)
            {
                this.BindGameObjectToCommand(_VirtualLocTarget, Mainpage.VirtualLoc);
            }

            if (_BindLocate)
            {
                this.BindGameObjectToCommand(_LocateTarget, Mainpage.Locate);
            }
        }

        /// <summary>
        /// Builds a new command with Sender set to the bound view model, then publishes it.
        /// Mainpage casts ViewModelObject, so a model of another type throws.
        /// </summary>
        public virtual void ExecuteLocate()
        {
            Mainpage.Locate.OnNext(new LocateCommand(){Sender = Mainpage});
        }

        public virtual void ExecuteARLocate()
        {
            Mainpage.ARLocate.OnNext(new ARLocateCommand(){Sender = Mainpage});
        }

        public virtual void ExecuteVirtualLoc()
        {
            Mainpage.VirtualLoc.OnNext(new VirtualLocCommand(){Sender = Mainpage});
        }

        /// <summary>
        /// Overwrites any Sender already on the given command with this view's model, then
        /// publishes that same object. A null command throws NullReferenceException.
        /// </summary>
        public virtual void ExecuteLocate(LocateCommand command)
        {
            command.Sender = Mainpage;
            Mainpage.Locate.OnNext(command);
        }

        public virtual void ExecuteARLocate(ARLocateCommand command)
        {
            command.Sender = Mainpage;
            Mainpage.ARLocate.OnNext(command);
        }

        public virtual void ExecuteVirtualLoc(VirtualLocCommand command)
        {
            command.Sender = Mainpage;
            Mainpage.VirtualLoc.OnNext(command);
        }
    }

    public class MainpageView : MainpageViewBase
    {
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        public override void Bind()
        {
            base.Bind();
        }
    }
}
