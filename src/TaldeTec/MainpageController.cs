/*
 * Turns Mainpage commands into published events. Locate and ARLocate first ask MapService whether
 * the user is inside the area and publish a hint if not, while VirtualLoc publishes its event
 * without any check. On initialization the controller also publishes FirstInAppEvent when
 * SettingService reports that the app has not been entered before.
 */
using FensaBex.Common;
using TaldeTec.SimpleClasses;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;


namespace TaldeTec
{
    /// <summary>
    /// An extendable implementation of the Mainpage Controller, here you can override methods and define specific functionality
    /// </summary>
    public class MainpageController : MainpageControllerBase
    {

        [Inject] public SettingService SettingService;

        public override void InitializeMainpage(MainpageViewModel viewModel)
        {
            base.InitializeMainpage(viewModel);
            // SettingService is field-injected, so it must be set before InitializeMainpage runs.
            if (!SettingService.IsNotFirstEnter)
            {
                this.Publish(new FirstInAppEvent());
            }
        }

        /// <summary>
        /// if user's password is default return true  其他情况返回false
        /// </summary>
        /// <returns></returns>
        async Task<bool> IsDefaultPassword()
        {
            return await UserService.Instance.IsDefaultPassword();
        }

        public override void Locate(MainpageViewModel viewModel)
        {
            base.Locate(viewModel);

            // Outside the area only the hint is published, and no localize event follows.
            if (!MapService.Instance.IsUserPosInArea())
            {
                this.Publish(new ShowHintCommand("当前不在景区内"));
                return;
            }

            this.Publish(new ClickLocalizeEvent());
        }

        public override void ARLocate(MainpageViewModel viewModel)
        {
            base.ARLocate(viewModel);
            if (!MapService.Instance.IsUserPosInArea())
            {
                this.Publish(new ShowHintCommand("当前不在景区内"));
                return;
            }
            // Same area check as Locate, but it publishes PressLocalizeEvent instead of
            // ClickLocalizeEvent.
            this.Publish(new PressLocalizeEvent());
        }

        public override void VirtualLoc(MainpageViewModel viewModel)
        {
            base.VirtualLoc(viewModel);
            this.Publish(new ClickVirtualLocEvent());
        }
    }
}
