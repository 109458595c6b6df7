using FensaBex.Common;
using TaldeTec.SimpleClasses;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Shows what controllers and screens ask for without a screen of their own: the hints, as a toast.
    /// </summary>
    public class GuiService : SystemService
    {
        public override void Setup()
        {
            base.Setup();
            OnEvent<ShowHintCommand>().Subscribe(command => Toast.Instance.ShowMessage(command.Message));
        }
    }
}
