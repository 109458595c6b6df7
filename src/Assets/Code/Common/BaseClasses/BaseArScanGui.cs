/*
 * Base for GUI screens. After the base Open it publishes an EnterArScanMode message, and after the
 * base Close it publishes an ExitArScanMode message.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace Assets.Code.Common.BaseClasses
{
    using Common.SimpleClasses;
    using uFrame.MVVM.Services;

    public abstract class BaseArScanGui : BaseGui
    {
        public override void Open()
        {
            base.Open();
            Publish(new EnterArScanMode());
        }

        public override void Close()
        {
            base.Close();
            Publish(new ExitArScanMode());
        }
    }
}
