/*
 * Relays UI actions to the RouteDetailViewModel that the owning view is bound to, in the form of
 * command objects. Every Execute method reads RouteDetail afresh, so it follows the view if the
 * view is rebound to another view model. For each of the seven commands, the no-argument overload
 * creates the command itself. The overload with an argument forwards a given command instead. Both
 * fix Sender to RouteDetail and hand the command to the matching OnNext.
 */
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
	public class RouteIntroIconBase : ViewComponent
	{
		/// <summary>
		/// The explicit cast throws when the view holds another view model type. When
		/// ViewModelObject is null, the property yields null and any Execute call fails on it.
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
        /// Any Sender set by the caller is discarded here and replaced with this component's view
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
