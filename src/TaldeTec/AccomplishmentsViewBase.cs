/*
 * Base view that links an AccomplishmentsViewModel to Unity UI. On initialization it copies the
 * inspector-set accomplishment sum into the view model. On Bind it mirrors the view model's
 * AccomplishmentItem collection into child views under a parent transform, using the overridable
 * create, add and remove hooks, and binds the sum to a Text element; each binding is skipped when
 * its toggle field is false. ExecuteGetAccomplishments pushes a GetAccomplishmentsCommand into the
 * view model's command stream with the view model as sender.
 */
namespace TaldeTec
{
	using System;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UnityEngine.UI;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Attributes;
    using uFrame.Serialization;
    using uFrame.MVVM.Bindings;
    using uFrame.Logging;
    using uFrame.MVVM.Views;
    using uFrame.Json;
    using uFrame.Help;
    using uFrame.MVVM.Navigation;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Commands;
    using uFrame.MVVM.Events;
    using Newtonsoft.Json;
    public class AccomplishmentsViewBase : ViewBase
    {
        /// <summary>
        /// Template component used by subclasses; if it is left unset, the AccomplishmentObj
        /// property fills it lazily.
        /// </summary>
        [SerializeField]
        private AccomplishmentObj _AccomplishmentObj;

		/// <summary>
		/// Inspector value that InitializeViewModel writes into the view model's AccomplishmentSum,
		/// so it sets the starting sum before Bind runs.
		/// </summary>
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]
        public string _AccomplishmentSum;

		[UFGroup("AccomplishmentItem")]
		[HideInInspector]
		[SerializeField]
		[UnityEngine.Serialization.FormerlySerializedAs("_AccomplishmentItemparent")]
        protected Transform _AccomplishmentItemParent;

		/// <summary>
		/// Passed as the last argument of BindToViewCollection, together with the parent transform.
		/// </summary>
		[UFGroup("AccomplishmentItem")]
		[HideInInspector]
		[SerializeField]
		[UnityEngine.Serialization.FormerlySerializedAs("_AccomplishmentItemviewFirst")]
        protected bool _AccomplishmentItemViewFirst;

		[UFGroup("AccomplishmentSum")]
		[HideInInspector]
		[SerializeField]
		[UnityEngine.Serialization.FormerlySerializedAs("_AccomplishmentSuminput")]
        protected Text _AccomplishmentSumInput;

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
                return typeof(AccomplishmentsViewModel);
            }
        }

        /// <summary>
        /// Typed access to the bound view model; the cast assumes ViewModelObject is an
        /// AccomplishmentsViewModel, the type ViewModelType declares.
        /// </summary>
        public AccomplishmentsViewModel Accomplishments
        {
            get
            {
                return (AccomplishmentsViewModel)this.ViewModelObject;
            }
        }

        public virtual AccomplishmentObj AccomplishmentObj
        {
            get
            {
                // If no component was assigned, one is obtained through
                // ViewBindings.EnsureComponent on this GameObject and cached in the field, so
                // later reads skip that call.
                return this._AccomplishmentObj ?? 
                    (this._AccomplishmentObj = ViewBindings.EnsureComponent<AccomplishmentObj>(this.gameObject));
            }
        }


        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            ((AccomplishmentsViewModel)model).AccomplishmentSum = _AccomplishmentSum;
        }


        public override void Bind()
        {
        	base.Bind();
            if(this._BindAccomplishmentItem)
            {
                ViewBindings.BindToViewCollection(this,Accomplishments.AccomplishmentItem
                ,AccomplishmentItemCreateView
                ,AccomplishmentItemAdded
                ,AccomplishmentItemRemoved
                ,this._AccomplishmentItemParent, this._AccomplishmentItemViewFirst);
            }

            if(this._BindAccomplishmentSum)
            {
                this.BindTextToProperty(_AccomplishmentSumInput, Accomplishments.AccomplishmentSumProperty);
            }
        }
        /// <summary>
        /// Override to customize the way your view is created for AccomplishmentItem
        /// </summary>
        public virtual ViewBase AccomplishmentItemCreateView(ViewModel viewModel)
        {
            // By default a view is created for the item model through InstantiateView;
            // AccomplishmentsView overrides this to clone its template instead.
            return InstantiateView(viewModel);
        }


        /// <summary>
        /// Override to customize the way your view is added for AccomplishmentItem
        /// </summary>
        public virtual void AccomplishmentItemAdded(ViewBase view)
        {
            
        }

        /// <summary>
        /// Override to customize the way your view is removed for AccomplishmentItem
        /// </summary>
        public virtual void AccomplishmentItemRemoved(ViewBase view)
        {
            
        }

        public virtual void ExecuteGetAccomplishments()
        {
            this.Accomplishments
                .GetAccomplishments
                .OnNext(new GetAccomplishmentsCommand() { Sender = this.Accomplishments });
        }

        public virtual void ExecuteGetAccomplishments(GetAccomplishmentsCommand command)
        {
            // The Sender of the passed command is always overwritten, so the command is sent as
            // coming from this view's model regardless of what the caller set.
            command.Sender = this.Accomplishments;
            this.Accomplishments
                .GetAccomplishments
                .OnNext(command);
        }


		[UFToggleGroup("AccomplishmentItem")]
		[HideInInspector]
		public bool _BindAccomplishmentItem = true;

		[UFToggleGroup("AccomplishmentSum")]
		[HideInInspector]
		public bool _BindAccomplishmentSum = true;
    }
}
