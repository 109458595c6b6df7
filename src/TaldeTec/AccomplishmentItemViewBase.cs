/*
 * Unity view for one achievement item. Inspector fields seed the view model in
 * InitializeViewModel, and Bind subscribes to the model's BadgePicture, Name and State properties,
 * each binding switched by its own toggle. Badge and state changes land in the empty virtual
 * BadgePictureChanged and StateChanged hooks for subclasses, while Name is bound straight into a
 * UI Text. The ExecuteClickAccomplishment overloads send commands into the model's click signal
 * with the model as Sender.
 */
namespace TaldeTec
{
    using System;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using UnityEngine.UI;

    public partial class AccomplishmentItemViewBase : ViewBase 
    {
        /// <summary>
        /// These serialized values are copied into the view model when it is initialized, so they
        /// are the starting values set in the inspector.
        /// </summary>
        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
        public Texture2D _BadgePicture;

        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
        public string _GetTime;

        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
        public int _Grade;

        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
        public int _Id;

        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
        public string _Condition;

        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
        public int _State;

        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
        public int _Order;

        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
        public string _Name;
		public override string DefaultIdentifier
	    {
		     get
		     {
		         return base.DefaultIdentifier;
		     }
	    }
		
        [UFToggleGroup("BadgePicture")]
		[UnityEngine.HideInInspector]
        public bool _BindBadgePicture = true;

        /// <summary>
        /// Passed as the third BindProperty argument for the badge binding; false unless set in the
        /// inspector.
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("BadgePicture")]
        [UnityEngine.Serialization.FormerlySerializedAs("_BadgePictureonlyWhenChanged")]
        protected bool _BadgePictureOnlyWhenChanged = false;
		
        [UFToggleGroup("Name")]
		[UnityEngine.HideInInspector]
        public bool _BindName = true;

        /// <summary>
        /// Target Text for the Name binding; with _BindName on and this left unset, Bind passes
        /// null to BindTextToProperty.
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("Name")]
        [UnityEngine.Serialization.FormerlySerializedAs("_Nameinput")]
        protected  Text _NameInput;
		
        [UFToggleGroup("State")]
		[UnityEngine.HideInInspector]
        public bool _BindState = true;

        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("State")]
        [UnityEngine.Serialization.FormerlySerializedAs("_StateonlyWhenChanged")]
        protected bool _StateOnlyWhenChanged = false;
		
        public override System.Type ViewModelType
	    {
		    get
		    {
				return typeof (AccomplishmentItemViewModel);
		    }
	    }
		
        public AccomplishmentItemViewModel AccomplishmentItem
	    {
		    get
		    {
                return (AccomplishmentItemViewModel) this.ViewModelObject;
		    }
	    }
	    
	    [SerializeField]
        private AccomplishmentImage _AccomplishmentImage;

	    /// <summary>
	    /// Returns the serialized reference when it is set; otherwise EnsureComponent supplies an
	    /// AccomplishmentImage on this game object and the result is cached in the field.
	    /// </summary>
	    public virtual AccomplishmentImage AccomplishmentImage
	    {
	       get
	       { 
	           return _AccomplishmentImage ?? (_AccomplishmentImage = gameObject.EnsureComponent<AccomplishmentImage>());
	       }
	    }

	    /// <summary>
	    /// All eight fields, BadgePicture included, are copied after the base step, so the
	    /// inspector values are the last ones written to the model here.
	    /// </summary>
	    protected override void InitializeViewModel(ViewModel model)
	    {
		    base.InitializeViewModel(model);
		    var vm = ((AccomplishmentItemViewModel)model);
            vm.BadgePicture = _BadgePicture;
            vm.GetTime = _GetTime;
            vm.Grade = _Grade;
            vm.Id = _Id;
            vm.Condition = _Condition;
            vm.State = _State;
            vm.Order = _Order;
            vm.Name = _Name;
	    }

        /// <summary>
        /// Each binding is made only if its toggle is on, and all three toggles start true.
        /// AccomplishmentItem must already hold the view model, because its property objects are
        /// dereferenced here.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            
            if (_BindBadgePicture)
    		{
     	        this.BindProperty(AccomplishmentItem.BadgePictureProperty, BadgePictureChanged, _BadgePictureOnlyWhenChanged);   
 	        }
            
            if (_BindName)
    		{
 	            this.BindTextToProperty(_NameInput, AccomplishmentItem.NameProperty);
 	        }
            
            if (_BindState)
    		{
     	        this.BindProperty(AccomplishmentItem.StateProperty, StateChanged, _StateOnlyWhenChanged);   
 	        }
        }


		/// <summary>
		/// Empty hooks called by the bindings in Bind; subclasses override them to react to a new
		/// badge texture or state number.
		/// </summary>
		public virtual void BadgePictureChanged(UnityEngine.Texture2D arg1)
	    {
	    }

		public virtual void StateChanged(System.Int32 arg1)
	    {
	    }
  
        public virtual  void ExecuteClickAccomplishment()
        { 
            AccomplishmentItem.ClickAccomplishment.OnNext(new ClickAccomplishmentCommand(){ Sender = AccomplishmentItem});
        }
        
        public virtual  void ExecuteClickAccomplishment(ClickAccomplishmentCommand command)
        {
            command.Sender = AccomplishmentItem;
            AccomplishmentItem.ClickAccomplishment.OnNext(command);
        }

    }
}
