/*
 * Turns UI actions into commands on the RouteDetailViewModel that the owning view is bound to. The
 * RouteDetail property casts View.ViewModelObject again on each read, so every Execute method
 * targets whatever view model the view holds at call time. Each of the seven commands has two
 * entry points: one builds a fresh command, and the other forwards a command from the caller. Both
 * set Sender to RouteDetail before passing the command to the matching OnNext.
 */
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
	public class DrawCommentItemBase : ViewComponent
	{
		/// <summary>
		/// The cast throws InvalidCastException if the view holds a different view model type. A
		/// null ViewModelObject yields null, and every Execute method would then fail when it
		/// dereferences RouteDetail.
		/// </summary>
		public virtual RouteDetailViewModel RouteDetail
		{
			get { return (RouteDetailViewModel) View.ViewModelObject; }
		}
        public virtual void ExecuteRefresh() {
            RouteDetail.Refresh.OnNext(new RefreshCommand(){ Sender = RouteDetail });
        }
        public virtual void ExecuteReadAllIntro() {
            RouteDetail.ReadAllIntro.OnNext(new ReadAllIntroCommand(){ Sender = RouteDetail });
        }
        public virtual void ExecuteShare() {
            RouteDetail.Share.OnNext(new ShareCommand(){ Sender = RouteDetail });
        }
        public virtual void ExecuteChooseRoute() {
            RouteDetail.ChooseRoute.OnNext(new ChooseRouteCommand(){ Sender = RouteDetail });
        }
        public virtual void ExecuteSetLove() {
            RouteDetail.SetLove.OnNext(new SetLoveCommand(){ Sender = RouteDetail });
        }
        public virtual void ExecuteSend() {
            RouteDetail.Send.OnNext(new SendCommand(){ Sender = RouteDetail });
        }
        public virtual void ExecuteAddCommentToPool() {
            RouteDetail.AddCommentToPool.OnNext(new AddCommentToPoolCommand(){ Sender = RouteDetail });
        }
        /// <summary>
        /// This overwrites any Sender the caller set, so the sender is always this component's view
        /// model. A null command throws on this assignment.
        /// </summary>
        public virtual void ExecuteRefresh(RefreshCommand command) {
            command.Sender = RouteDetail;
            RouteDetail.Refresh.OnNext(command);
        }
        public virtual void ExecuteReadAllIntro(ReadAllIntroCommand command) {
            command.Sender = RouteDetail;
            RouteDetail.ReadAllIntro.OnNext(command);
        }
        public virtual void ExecuteShare(ShareCommand command) {
            command.Sender = RouteDetail;
            RouteDetail.Share.OnNext(command);
        }
        public virtual void ExecuteChooseRoute(ChooseRouteCommand command) {
            command.Sender = RouteDetail;
            RouteDetail.ChooseRoute.OnNext(command);
        }
        public virtual void ExecuteSetLove(SetLoveCommand command) {
            command.Sender = RouteDetail;
            RouteDetail.SetLove.OnNext(command);
        }
        public virtual void ExecuteSend(SendCommand command) {
            command.Sender = RouteDetail;
            RouteDetail.Send.OnNext(command);
        }
        public virtual void ExecuteAddCommentToPool(AddCommentToPoolCommand command) {
            command.Sender = RouteDetail;
            RouteDetail.AddCommentToPool.OnNext(command);
        }
    }
}
