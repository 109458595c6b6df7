/*
 * RefreshAward finds the award by AwardId among all awards and loads its parameters. It then fills
 * name, grade and one line per parameter. If either lookup comes back empty, the view model keeps
 * its old values. A delete publishes RefreshMineAwardsEvent only when the service reports success.
 */
using System.Linq;
using Assets.Code.Grade.Services;
using Assets.Code.Usr.Services;
using uFrame.IOC;

namespace TaldeTec
{
    /// <summary>
    /// An award of the store in detail: its name, cost and parameter lines; deleting the user's award of it.
    /// </summary>
    public class AwardDetailController : AwardDetailControllerBase
    {
        [Inject]
        public AwardServices AwardServices;

        [Inject]
        public UserAwardServices UserAwardServices;

        [Inject]
        public AwardParameterController AwardParameterController;

        public override async void RefreshAward(AwardDetailViewModel viewModel)
        {
            base.RefreshAward(viewModel);
            // A null award list becomes empty, so a missing award ends the refresh at the null
            // check below.
            var award = (await AwardServices.GetAwards() ?? Enumerable.Empty<ItemDto>()).FirstOrDefault(a => a.Id == viewModel.AwardId);
            var parameters = await AwardServices.GetAwardParameters(viewModel.AwardId);
            if (award == null || parameters == null) return;
            viewModel.AwardName = award.Name;
            viewModel.AwardGrade = award.Grade;
            // Cleared before refilling, so repeated refreshes do not stack duplicate lines.
            viewModel.Parameters.Clear();
            foreach (var parameter in parameters)
            {
                // SetData fills the parameter view model initialized last.
                var line = this.CreateViewModel<AwardParameterViewModel>();
                AwardParameterController.SetData(parameter);
                viewModel.Parameters.Add(line);
            }
        }

        public override async void DeleteAwardHint(AwardDetailViewModel viewModel)
        {
            base.DeleteAwardHint(viewModel);
            if (await UserAwardServices.DeleteUserAward(viewModel.AwardId)) Publish(new RefreshMineAwardsEvent());
        }
    }
}
