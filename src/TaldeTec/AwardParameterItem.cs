/*
 * Lets a view component fire the award detail view model's four commands: refresh, delete hint,
 * get hint and add hint. Each Execute method gets the view model from the owning view and pushes a
 * command onto the matching observable stream, with Sender set to that view model. The
 * parameterless overloads build a fresh command. The others take a command the caller built,
 * overwrite its Sender and forward it. AwardParameterItem is an empty subclass.
 */
using uFrame.MVVM.Views;
using UnityEngine;

namespace TaldeTec
{
    public class AwardParameterItemBase : ViewComponent
    {
        /// <summary>
        /// Casts the owning view's view model on every read, so it throws InvalidCastException if
        /// the view is bound to some other view model type.
        /// </summary>
        public virtual AwardDetailViewModel AwardDetail
        {
            get { return (AwardDetailViewModel)View.ViewModelObject; }
        }
        public virtual void ExecuteRefreshAward()
        {
            AwardDetail.RefreshAward.OnNext(new RefreshAwardCommand() { Sender = AwardDetail });
        }
        public virtual void ExecuteDeleteAwardHint()
        {
            AwardDetail.DeleteAwardHint.OnNext(new DeleteAwardHintCommand() { Sender = AwardDetail });
        }
        public virtual void ExecuteGetAwardHint()
        {
            AwardDetail.GetAwardHint.OnNext(new GetAwardHintCommand() { Sender = AwardDetail });
        }
        public virtual void ExecuteAddAwardHint()
        {
            AwardDetail.AddAwardHint.OnNext(new AddAwardHintCommand() { Sender = AwardDetail });
        }
        /// <summary>
        /// Any Sender the caller set is replaced, so subscribers see this component's view model as
        /// the source.
        /// </summary>
        public virtual void ExecuteRefreshAward(RefreshAwardCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.RefreshAward.OnNext(command);
        }
        public virtual void ExecuteDeleteAwardHint(DeleteAwardHintCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.DeleteAwardHint.OnNext(command);
        }
        public virtual void ExecuteGetAwardHint(GetAwardHintCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.GetAwardHint.OnNext(command);
        }
        public virtual void ExecuteAddAwardHint(AddAwardHintCommand command)
        {
            command.Sender = AwardDetail;
            AwardDetail.AddAwardHint.OnNext(command);
        }
    }

    public class AwardParameterItem : AwardParameterItemBase
    {
    }
}
