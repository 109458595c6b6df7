using FensaBex.Common;
using TaldeTec.SimpleClasses;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Shows what controllers and screens ask for without a screen of their own: the hints, as a toast, and
    /// the role creation after a first sign-in.
    /// </summary>
    public class GuiService : SystemService
    {
        public override void Setup()
        {
            base.Setup();
            OnEvent<ShowHintCommand>().Subscribe(command => Toast.Instance.ShowMessage(command.Message));
            OnEvent<ShowCreatRoleEvent>().Subscribe(_ => GuiManager.Instance.Open<CreatRoleGui>());
        }
    }
}
