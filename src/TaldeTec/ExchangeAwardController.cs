using Assets.Code.Usr.Services;
using uFrame.IOC;

namespace TaldeTec
{
    /// <summary>
    /// Buys an award of the store with the user's points; AwardDetailsGui shows the outcome.
    /// </summary>
    public class ExchangeAwardController : ExchangeAwardControllerBase
    {
        [Inject]
        public UserAwardServices UserAwardServices;

        public override async void AddUserAward(ExchangeAwardViewModel viewModel)
        {
            base.AddUserAward(viewModel);
            Publish(new AddUserAwardEvent { isSucceed = await UserAwardServices.AddUserAward(viewModel.AwardId) });
        }
    }
}
