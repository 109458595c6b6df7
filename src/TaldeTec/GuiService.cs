using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Shows what controllers and screens ask for without a screen of their own: the hints, as a toast,
    /// the role creation after a first sign-in, and the first-run guide.
    /// </summary>
    public class GuiService : SystemService
    {
        [Inject]
        public SettingService SettingService { get; set; }

        public override void Setup()
        {
            base.Setup();
            OnEvent<ShowHintCommand>().Subscribe(command => Toast.Instance.ShowMessage(command.Message));
            OnEvent<ShowCreatRoleEvent>().Subscribe(_ => GuiManager.Instance.Open<CreatRoleGui>());
            // The first-run guide: opened when asked for, and not asked for again once it has ended.
            OnEvent<ShowGuideEvent>().Subscribe(_ => GuiManager.Instance.Open<GuideGui>());
            OnEvent<EndGuideEvent>().Subscribe(_ => SettingService.IsGuideEnd = true);
        }
    }
}
