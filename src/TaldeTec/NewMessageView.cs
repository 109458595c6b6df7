using System.Linq;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UnityEngine;
using UniRx;



namespace TaldeTec {
    /// <summary>
    /// Shows or hides the new-message hint whenever the bound flag changes; the hint component must
    /// be assigned or this throws.
    /// </summary>
    public class NewMessageView : NewMessageViewBase {

		public override void isNewMessageChanged(bool arg1)
        {
            this.NewMessageHint.ShowNewMessageHint(arg1);
        }

		/// <summary>
		/// Use this method to initialize local event subscriptions and cache any components needed for the controller
		/// </summary>
		/// <param name="model"></param>
		protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);
		}

		/// <summary>
		/// Use this method to bind the view to the view model
		/// </summary>
		public override void Bind() {
			base.Bind();
		}

		/// <summary>
		/// These commands are executed after the view is bound.  You can safely use the ViewModel or Element propery in this method.
		/// </summary>
		public override void AfterBind() {
			base.AfterBind();
			// Asks for the current message state once binding is done, so the hint is right before
			// any change arrives.
			HaveNewMessaga();
		}

		/// <summary>
		/// Example custom View method that you can reference from your View State Machines and other View Behaviours
		/// </summary>
		public void HaveNewMessaga() {
			// Calling the command before binding would have no view model to run on, so unbound
			// calls are ignored.
			if (!IsBound) return;
			ExecuteHaveNewMessage();
		}
    }
}
