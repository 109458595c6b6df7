/*
 * Fills a PersonalInfoViewModel from PersonalInfoService and sends its edits back, converting
 * between the view model's plain DateTime and the DTO's nullable birthday. The base controller's
 * command handlers call these overrides.
 */
using uFrame.IOC;
using TaldeTec.SimpleClasses;

namespace TaldeTec
{
    /// <summary>
    /// The personal info screen (EditPersonalInfoView): loads the nickname, sex and birthday, and sends the
    /// changes; a success refreshes the user info.
    /// </summary>
    public class PersonalInfoController : PersonalInfoControllerBase
    {
        [Inject]
        public PersonalInfoService PersonalInfoService;

        public override async void GetPersonalInfo(PersonalInfoViewModel viewModel)
        {
            base.GetPersonalInfo(viewModel);
            var info = await PersonalInfoService.GetPersonalInfo();
            // A failed or signed-out fetch leaves the view model's current values untouched.
            if (info == null)
            {
                return;
            }

            viewModel.Nickname = info.Nickname;
            viewModel.Sex = info.Sex;
            // A missing birthday becomes DateTime's default value, and ChangePersonalInfo turns
            // that default back into null, so an unset birthday survives a load-and-save round
            // trip.
            viewModel.BirthdayData = info.Birthday ?? default(System.DateTime);
        }

        public override async void ChangePersonalInfo(PersonalInfoViewModel viewModel)
        {
            base.ChangePersonalInfo(viewModel);
            var info = new PersonalInfoDto
            {
                Nickname = viewModel.Nickname,
                Sex = viewModel.Sex,
                Birthday = viewModel.BirthdayData == default(System.DateTime) ? (System.DateTime?)null : viewModel.BirthdayData
            };
            // On success, only a refresh event is published; on failure, only a hint.
            if (await PersonalInfoService.ChangePersonalInfo(info))
            {
                Publish(new RefreshUserInfoEvent());
            }
            else
            {
                Publish(new ShowHintCommand("修改个人信息失败"));
            }
        }
    }
}
