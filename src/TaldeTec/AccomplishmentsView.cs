/*
 * Customises how the accomplishments list creates and removes item views. Each item view is cloned
 * from the AccomplishmentObj template object, announced through its creation event if it has one,
 * and activated. A removed item view has its GameObject destroyed after the base handling runs.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Events;
    using uFrame.MVVM.Navigation;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;
    using uFrame.Logging;
    using uFrame.Serialization;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UnityEngine.UI;
    public class AccomplishmentsView : AccomplishmentsViewBase
    {
		public override ViewBase AccomplishmentItemCreateView(ViewModel viewModel)
		{
			var view = base.InstantiateView(this.AccomplishmentObj.gameObject, viewModel);
            if (view.CreateEventData != null) this.Publish(view.CreateEventData.Value);
			// Activation is set explicitly, so a clone still appears even when the template object
			// is inactive.
			view.gameObject.SetActive(true);
			return view;
		}

		public override void AccomplishmentItemAdded(ViewBase view)
		{
		}
		public override void AccomplishmentItemRemoved(ViewBase view)
		{
		    base.AccomplishmentItemRemoved(view);
		    Destroy(view.gameObject);
		}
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
