/*
 * Fills a store view model's Awards collection with one new AwardViewModel per award the award
 * service returns. Each one copies the award's id, name, icon name and grade.
 */
using System.Linq;
using Assets.Code.Grade.Services;
using uFrame.IOC;

namespace TaldeTec
{
    /// <summary>
    /// The award store's list: each award a view model whose click opens its detail (AwardController).
    /// </summary>
    public class GradeStoreController : GradeStoreControllerBase
    {
        [Inject]
        public AwardServices AwardServices;

        public override async void GetAwards(GradeStoreViewModel viewModel)
        {
            base.GetAwards(viewModel);
            // The old list stays on screen while the request is awaited, because it is cleared
            // only after the result arrives.
            var awards = await AwardServices.GetAwards();
            // A null result leaves the existing awards untouched.
            if (awards == null) return;
            // Clearing first replaces the list. For example, three awards from the server leave
            // exactly three view models, and none from before are kept.
            viewModel.Awards.Clear();
            viewModel.Awards.AddRange(awards.Select(a =>
            {
                var award = this.CreateViewModel<AwardViewModel>();
                award.AwardId = a.Id;
                award.Name = a.Name;
                award.IconName = a.IconName;
                award.Grade = a.Grade;
                return award;
            }));
        }
    }
}
